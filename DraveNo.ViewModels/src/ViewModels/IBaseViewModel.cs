using System;
using System.ComponentModel;

namespace DraveNo.ViewModels.ViewModels
{
    /// <summary>
    /// A view model that the navigation shows: it notifies changes, is initialized with the
    /// navigation's parameters and is disposed when it is left.
    /// </summary>
    public interface IBaseViewModel : INotifyPropertyChanged, IDisposable
    {
        void InitializeViewModel(object? parameters);
    }
}
