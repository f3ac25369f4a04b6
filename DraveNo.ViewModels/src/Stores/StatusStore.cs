using DraveNo.ViewModels.Stores.Interfaces;
using System.ComponentModel;

namespace DraveNo.ViewModels.Stores
{
    public class StatusStore : IStatusStore
    {
        private bool _isTaskInProgress;
        private bool _isEditingMode;

        public event PropertyChangedEventHandler? PropertyChanged;

        public bool IsTaskInProgress
        {
            get => _isTaskInProgress;
            set
            {
                _isTaskInProgress = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsTaskInProgress)));
            }
        }

        public bool IsEditingMode
        {
            get => _isEditingMode;
            set
            {
                _isEditingMode = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEditingMode)));
            }
        }
    }
}
