using DraveNo.ViewModels.Stores.Interfaces;
using DraveNo.ViewModels.ViewModels;

namespace DraveNo.ViewModels.Stores
{
    public class NavigationStore : INavigationStore
    {
        private IBaseViewModel? _currentViewModel;

        public IBaseViewModel? CurrentViewModel
        {
            get => _currentViewModel;
            set
            {
                _currentViewModel?.Dispose();
                _currentViewModel = value;
            }
        }
    }
}
