using DraveNo.Models.Context.Interfaces;
using DraveNo.Models.Models;
using DraveNo.Models.Utilities;
using DraveNo.ViewModels.Commands.Commands;
using DraveNo.ViewModels.Services;
using DraveNo.ViewModels.Stores.Interfaces;
using DraveNo.ViewModels.Utilities;
using DraveNo.ViewModels.ViewModels.IViewModels;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DraveNo.ViewModels.ViewModels.ViewModels
{
    /// <summary>
    /// Represents the view model for creating a new profile.
    /// </summary>
    public class NewProfileViewModel : BaseViewModel, INewProfileViewModel
    {
        #region Public Fields
        /// <summary>
        /// Public so that other code can read them, but readonly, so they are set only in the
        /// constructor.
        /// </summary>
        public readonly ILogger _logger;
        public readonly IJsonContext _jsonContext;
        #endregion

        #region Fields
        private int _id;
        private string? _username;
        private string? _ip;
        private string _port;
        private string? _resolution;
        private bool _isRedirectPrinters;

        private string? _ipHelperText;
        private string? _portHelperText;

        private string? _encryptedPassword;
        private string? _usernameHelperText;
        private bool _isUsernameExists;


        private readonly IStatusStore _statusStore;
        private readonly IRdpProfileStore _rdpProfileStore;
        private readonly INavigationService _navigationService;
        private readonly IDriveManagerService _driveManagerService;
        private ObservableCollection<string> _resolutions;




        // Using ObservableCollection<T> instead of IEnumerable<T>
        private ObservableCollection<IDriveViewModel> _drives = new ObservableCollection<IDriveViewModel>();

        #endregion

        #region Commands
        private AsyncRelayCommand<object> createProfileCommand;
        private AsyncRelayCommand<object> saveChangesCommand;
        private RelayCommand<object> navigateToSettingCommand;
        private RelayCommand<object> navigateToLoginUserCommand;
        #endregion

        #region Constructors
        public NewProfileViewModel(ILogger logger, IJsonContext jsonContext,
            INavigationService navigationService, IStatusStore statusStore,
            IRdpProfileStore rdpProfileStore, IDriveManagerService driveManagerService)
        {
            _logger = logger;


            _logger.Information("NewProfileViewModel constructor called.");
            _jsonContext = jsonContext;
            _statusStore = statusStore;
            _rdpProfileStore = rdpProfileStore;
            _navigationService = navigationService;
            _driveManagerService = driveManagerService;


            // Subscribe to the PropertyChanged event
            _statusStore.PropertyChanged += OnStatusStorePropertyChanged;
        }
        #endregion

        #region Properties

        // Id property
        public int Id
        {
            get => _id;
            set => SetField(ref _id, value, nameof(Id));
        }

        // Username property with SetField and OnPropertyChanged
        public string? Username
        {
            get => _username;
            set => SetField(ref _username, value, nameof(Username));
        }

        // EncryptedPassword property with SetField and OnPropertyChanged
        public string? EncryptedPassword
        {
            get => _encryptedPassword;
            set => SetField(ref _encryptedPassword, value, nameof(EncryptedPassword));
        }

        [JsonIgnore]
        public string? Password
        {
            // Only the encrypted form is stored; the value is decrypted on every read. Null and
            // empty pass through unchanged, because they are never encrypted.
            get => string.IsNullOrEmpty(EncryptedPassword) ? EncryptedPassword : StringUtil.Decrypt(EncryptedPassword);
            set
            {
                EncryptedPassword = string.IsNullOrEmpty(value) ? value : StringUtil.Encrypt(value);
                // SetField has already raised this notification, so the view is notified twice for
                // one change.
                OnPropertyChanged(nameof(EncryptedPassword));
            }
        }

        // Ip property with SetField and OnPropertyChanged
        public string? Ip
        {
            get => _ip;
            set => SetField(ref _ip, value, nameof(Ip));
        }

        // Port property with SetField and OnPropertyChanged
        public string? Port
        {
            get => _port;
            set => SetField(ref _port, value, nameof(Port));
        }

        public bool IsRedirectPrinters
        {
            get => _isRedirectPrinters;
            set => SetField(ref _isRedirectPrinters, value, nameof(IsRedirectPrinters));
        }
        public ObservableCollection<IDriveViewModel>? Drives
        {
            get => _drives;
            set => SetField(ref _drives, value, nameof(Drives));
        }

        /// <summary>
        /// Every read builds a new list, so a value assigned through the setter is never returned.
        /// </summary>
        public ObservableCollection<string>? Resolutions
        {
            get
            {
                _resolutions = new ObservableCollection<string>
                {
                    "1980 * 1080","1366 * 768","1280 * 800","1280 * 768","1280 * 720","800 * 600"
                };
                return _resolutions;
            }
            set => SetField(ref _resolutions, value, nameof(Resolutions));
        }
        public string? Resolution
        {
            get => _resolution;
            set => SetField(ref _resolution, value, nameof(Resolution));
        }

        public bool IsUsernameExists
        {
            get => _isUsernameExists;
            set => SetField(ref _isUsernameExists, value, nameof(IsUsernameExists));
        }



        public string UsernameHelperText
        {
            get => _usernameHelperText;
            set => SetField(ref _usernameHelperText, value, nameof(UsernameHelperText));
        }
        public string IpHelperText
        {
            get => _ipHelperText;
            set => SetField(ref _ipHelperText, value, nameof(IpHelperText));
        }
        public string PortHelperText
        {
            get => _portHelperText;
            set => SetField(ref _portHelperText, value, nameof(PortHelperText));
        }


        public bool IsTaskInProgress
        {
            get
            {
                return _statusStore.IsTaskInProgress;
            }
            set
            {
                _statusStore.IsTaskInProgress = value;
            }
        }
        /// <summary>
        /// Read only; it mirrors the status store, and changes are relayed by
        /// OnStatusStorePropertyChanged.
        /// </summary>
        public bool IsEditingMode => _statusStore.IsEditingMode;
        #endregion

        #region Bindings
        /// <summary>
        /// Gets the command to create a new profile.
        /// </summary>
        public ICommand CreateProfileCommand
        {
            get
            {
                // Create and initialize the command if it hasn't been created yet.
                if (createProfileCommand == null)
                {
                    // Built lazily the first time it is read, so the view always binds to the same
                    // instance.
                    createProfileCommand = new AsyncRelayCommand<object>(CreateProfileAsync, CanCreateProfile);
                }

                // Return the command.
                return createProfileCommand;
            }
        }
        public ICommand SaveChangesCommand
        {
            get
            {
                if (saveChangesCommand == null)
                {
                    // Shares the create command's validation; in edit mode the selected profile's
                    // id keeps it from being reported as a duplicate of itself.
                    saveChangesCommand = new AsyncRelayCommand<object>(
                        SaveChangesAsync,
                        CanCreateProfile
                        );
                }
                return saveChangesCommand;
            }
        }
        public ICommand NavigateToSettingCommand
        {
            get
            {
                if (navigateToSettingCommand == null)
                {
                    navigateToSettingCommand = new RelayCommand<object>(NavigateToSetting);
                }
                return navigateToSettingCommand;
            }
        }
        public ICommand NavigateToLoginUserCommand
        {
            get
            {
                if (navigateToLoginUserCommand == null)
                {
                    navigateToLoginUserCommand = new RelayCommand<object>(NavigateToLoginUser);
                }
                return navigateToLoginUserCommand;
            }
        }
        #endregion

        #region Commands's Method
        /// <summary>
        /// Adds the RDP profile and performs the necessary operations.
        /// </summary>
        /// <param name="parameters">The parameters passed to the method.</param>
        private async Task CreateProfileAsync(object? parameters)
        {
            IsTaskInProgress = true;
            _logger.Information("Set IsTaskInProgress flag to true.");


            _logger.Information("Command method called.");
            await Task.Delay(Constants.TimeDelay);

            _logger.Information("Construct the key for the new profile.");
            // The key is only written to the log; duplicate checks build their own key in
            // CanCreateProfile. Port must not be null here or ToString throws.
            string key = Convertors.ProfileKeyBuilder(Username, Ip, this.Port.ToString());
            _logger.Information($"Created RDPProfile config with '{key}' key.");

            RDPProfile rdpProfile = new RDPProfile
            {
                Id = _jsonContext.ProfileRepository.GetMaxProfileId() + 1,
                Username = Username!,
                Password = Password!,
                IpAddress = Ip!,
                Port = Convert.ToInt32(Port),
                IsRedirectPrinter = IsRedirectPrinters,
                Drives = Drives?.Select(drive => (drive.DriveName, drive.IsChecked)).ToList() ?? new List<(string, bool)>(),
                Resolution = Resolution
            };

            // Appends only the new profile rather than rewriting the whole list.
            _jsonContext.ProfileRepository.SaveRDPConfig(new List<RDPProfile>() { rdpProfile },
                DraveNo.Models.Utilities.Constants.WRITE_JSON_MODE.Append);
            _logger.Information("Added has been created RDPProfile into 'config.json' file with 'Append' method.");

            IsTaskInProgress = false;
            _logger.Information("Set IsTaskInProgress flag to false.");

            // Navigate to the login user view.
            _navigationService.NavigateTo<ILoginUserViewModel>();
            _logger.Information("Navigate to login page.");

        }
        /// <summary>
        /// Runs every time command state is re-queried: it reads the profiles file and, as a side
        /// effect, sets the helper texts on this view model.
        /// </summary>
        public bool CanCreateProfile(object parameter)
        {
            _logger.Information("Construct the key for the new profile.");
            // Check if the input is valid.
            var isValidInput = ValidateInput.IsValidInputCreateUserForm(Username, Ip, Port);

            string key = Convertors.ProfileKeyBuilder(Username, Ip, Port);

            // Zero means no profile is selected, so every existing profile with the same key
            // counts as a duplicate.
            int selectedProfileId = _rdpProfileStore.SelectedProfile?.Id ?? 0;

            List<RDPProfile> rdpConfigs = _jsonContext.ProfileRepository.GetRDPConfigs();
            ValidateInput.CheckIsValidInputThenSetHelpText(selectedProfileId, key, rdpConfigs, this);

            var isExistProfile = ValidateInput.IsExistProfile(selectedProfileId, key, rdpConfigs);

            // Valid only when the fields pass validation and no other profile shares the key.
            return isValidInput && !isExistProfile;
        }

        private async Task SaveChangesAsync(object? parameters)
        {
            IsTaskInProgress = true;
            // Delay for a short period of time.
            await Task.Delay(Constants.TimeDelay);

            // Update the RDP configuration
            RDPProfile updatedProfile = new RDPProfile
            {
                Id = _rdpProfileStore.SelectedProfile.Id,
                Username = Username!,
                Password = Password!,
                IpAddress = Ip!,
                Port = Convert.ToInt32(Port),
                IsRedirectPrinter = IsRedirectPrinters,
                Drives = Drives?.Select(d => (d.DriveName, d.IsChecked)).ToList() ?? new List<(string, bool)>(),
                Resolution = Resolution
            };

            List<RDPProfile> rdpConfigs = _jsonContext.ProfileRepository.GetRDPConfigs();
            // The profile list is read again just before saving so that changes made since the
            // form opened are kept, and only the matching entry is replaced.
            RDPProfile rdpConfig = rdpConfigs.FirstOrDefault(a => a.Id == _rdpProfileStore.SelectedProfile.Id);
            if(rdpConfig != null)
            {
                rdpConfig.Username = updatedProfile.Username;
                rdpConfig.Password = updatedProfile.Password;
                rdpConfig.IpAddress = updatedProfile.IpAddress;
                rdpConfig.Port = updatedProfile.Port;
                rdpConfig.IsRedirectPrinter = updatedProfile.IsRedirectPrinter;
                rdpConfig.Drives = updatedProfile.Drives;
                rdpConfig.Resolution = updatedProfile.Resolution;
            }
            else { 
                // If the selected profile is no longer in the file, it is added back under its old
                // id.
                rdpConfigs.Add(updatedProfile);
            }

            // Override rewrites the whole file with the merged list.
            _jsonContext.ProfileRepository.SaveRDPConfig(rdpConfigs, DraveNo.Models.Utilities.Constants.WRITE_JSON_MODE.Override);

            IsTaskInProgress = false;

            // Navigate to the login user view.
            _navigationService.NavigateTo<ILoginUserViewModel>(parameters);

        }

        private void NavigateToSetting(object? parameters)
        {
            _navigationService.NavigateTo<ISettingViewModel>(parameters);
        }


        public override void InitializeViewModel(object? parameters)
        {
            base.InitializeViewModel(parameters);
            // Edit mode copies the selected profile into the form; otherwise the form starts blank
            // with every local drive unchecked.
            if (IsEditingMode)
            {
                RDPProfile selectedProfile = _rdpProfileStore.SelectedProfile!;
                Id = selectedProfile.Id;
                Username = selectedProfile.Username;
                // Passes through the Password setter, so the stored value is encrypted again.
                Password = selectedProfile.Password;
                Ip = selectedProfile.IpAddress;
                Port = selectedProfile.Port.ToString();
                IsRedirectPrinters = selectedProfile.IsRedirectPrinter;
                // Profiles saved without drives get an empty list, so the view never binds to
                // null.
                Drives = selectedProfile.Drives is not null ?
                            new ObservableCollection<IDriveViewModel>((from d in selectedProfile.Drives
                                                                       select new DriveViewModel()
                                                                       {
                                                                           DriveName = d.driveName,
                                                                           IsChecked = d.isChecked
                                                                       }).ToList()) 
                            : new ObservableCollection<IDriveViewModel>();

                Resolution = selectedProfile.Resolution;
            }
            else
            {
                var drives = _driveManagerService.GetDriveNames();
                foreach (string item in drives)
                {
                    Drives.Add(new DriveViewModel() { DriveName = item, IsChecked = false });
                }
            }
        }

        private void NavigateToLoginUser(object? parameters)
        {
            _navigationService.NavigateTo<ILoginUserViewModel>(parameters);
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Handles the PropertyChanged event for the _statusStore.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnStatusStorePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Check if the property that changed is 'IsTaskInProgress'
            if (e.PropertyName == nameof(IsTaskInProgress))
            {
                // Raise the PropertyChanged event for 'IsTaskInProgress'
                OnPropertyChanged(nameof(IsTaskInProgress));
            }
            else if (e.PropertyName == nameof(IsEditingMode))
            {
                OnPropertyChanged(nameof(IsEditingMode));
            }
        }
        #endregion

        #region Cleanup
        /// <summary>
        /// Releases the unmanaged resources used by the NewProfileViewModel and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">A value indicating whether to release the managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, so closing the form always leaves edit mode.
            _statusStore.IsEditingMode = false;
            if (disposing)
            {
                // Unsubscribe from the PropertyChanged event
                _statusStore.PropertyChanged -= OnStatusStorePropertyChanged;
            }
        }
        #endregion

    }
}
