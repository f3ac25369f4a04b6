using System.ComponentModel;

namespace DraveNo.ViewModels.Stores.Interfaces
{
    /// <summary>
    /// The application's shared state flags; each change is raised under the property's name.
    /// </summary>
    public interface IStatusStore : INotifyPropertyChanged
    {
        bool IsTaskInProgress { get; set; }
        bool IsEditingMode { get; set; }
    }
}
