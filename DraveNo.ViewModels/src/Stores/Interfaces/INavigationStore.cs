using DraveNo.ViewModels.ViewModels;

namespace DraveNo.ViewModels.Stores.Interfaces
{
    public interface INavigationStore
    {
        /// <summary>
        /// The view model shown now; setting a new one disposes the one left.
        /// </summary>
        IBaseViewModel? CurrentViewModel { get; set; }
    }
}
