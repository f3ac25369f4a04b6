using DraveNo.ViewModels.Stores.Interfaces;
using DraveNo.ViewModels.ViewModels;
using System;

namespace DraveNo.ViewModels.Services.NavigationServices
{
    public class NavigationService : INavigationService
    {
        private readonly Func<Type, IBaseViewModel> _viewModelFactory;
        private readonly INavigationStore _navigationStore;

        public NavigationService(Func<Type, IBaseViewModel> viewModelFactory, INavigationStore navigationStore)
        {
            _viewModelFactory = viewModelFactory;
            _navigationStore = navigationStore;
        }

        /// <summary>
        /// Creates the view model through the container, initializes it with the parameters and
        /// shows it in place of the current one.
        /// </summary>
        public void NavigateTo<TViewModel>(object? parameters = null) where TViewModel : IBaseViewModel
        {
            IBaseViewModel viewModel = _viewModelFactory(typeof(TViewModel));
            viewModel.InitializeViewModel(parameters);
            _navigationStore.CurrentViewModel = viewModel;
        }
    }
}
