using Autofac;
using Autofac.Core;
using DraveNo.Models.Context.Interfaces;
using DraveNo.Models.Models;
using DraveNo.ViewModels;
using DraveNo.ViewModels.Commands.Commands;
using DraveNo.ViewModels.Services;
using DraveNo.ViewModels.Stores.Interfaces;
using DraveNo.ViewModels.ViewModels.IViewModels;
using DraveNo.ViewModels.ViewModels.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using WriteMode = DraveNo.Models.Utilities.Constants.WRITE_JSON_MODE;

namespace Tests
{
    /// <summary>
    /// The new-profile form's jobs through the container; each test starts with no config.json.
    /// </summary>
    public class NewProfileViewModelTests : IDisposable
    {
        private readonly IContainer _container = ContainerConfig.Configure();

        public NewProfileViewModelTests()
        {
            File.Delete("config.json");
        }

        public void Dispose() => _container.Dispose();

        private NewProfileViewModel OpenForm(string? username, string? ip, string? port)
        {
            _container.Resolve<INavigationService>().NavigateTo<INewProfileViewModel>();
            var form = Assert.IsType<NewProfileViewModel>(_container.Resolve<INavigationStore>().CurrentViewModel);
            form.Username = username;
            form.Ip = ip;
            form.Port = port;
            return form;
        }

        private List<RDPProfile> SavedProfiles() => _container.Resolve<IJsonContext>().ProfileRepository.GetRDPConfigs();

        private void Save(params RDPProfile[] profiles) =>
            _container.Resolve<IJsonContext>().ProfileRepository.SaveRDPConfig(profiles.ToList(), WriteMode.Append);

        [Fact]
        public void EveryRegistrationResolves_AndNavigationReachesTheViewModels()
        {
            foreach (var service in _container.ComponentRegistry.Registrations.SelectMany(r => r.Services).OfType<TypedService>())
            {
                Assert.NotNull(_container.Resolve(service.ServiceType));
            }

            var navigationService = _container.Resolve<INavigationService>();
            var navigationStore = _container.Resolve<INavigationStore>();
            navigationService.NavigateTo<ILoginUserViewModel>();
            Assert.IsType<LoginUserViewModel>(navigationStore.CurrentViewModel);
            navigationService.NavigateTo<ISettingViewModel>();
            Assert.IsType<SettingViewModel>(navigationStore.CurrentViewModel);
            navigationService.NavigateTo<INewProfileViewModel>();
            Assert.IsType<NewProfileViewModel>(navigationStore.CurrentViewModel);
        }

        [Fact]
        public async Task Create_SavesTheProfileUnderTheNextId_WithItsPasswordEncrypted()
        {
            Save(new RDPProfile { Id = 4, Username = "bob", IpAddress = "10.0.0.2", Port = 3389 });
            var form = OpenForm("alice", "10.0.0.1", "3389");
            form.Password = "secret";
            form.IsRedirectPrinters = true;
            form.Resolution = "800 * 600";

            Assert.Equal(DriveInfo.GetDrives().Select(drive => drive.Name), form.Drives!.Select(drive => drive.DriveName));
            Assert.All(form.Drives!, drive => Assert.False(drive.IsChecked));
            Assert.True(form.CreateProfileCommand.CanExecute(null));
            await ((AsyncRelayCommand<object>)form.CreateProfileCommand).ExecuteAsync(null!);

            var created = SavedProfiles().Single(profile => profile.Username == "alice");
            Assert.Equal(5, created.Id);
            Assert.Equal(("10.0.0.1", 3389, true, "800 * 600"), (created.IpAddress, created.Port, created.IsRedirectPrinter, created.Resolution));
            Assert.Equal(form.Drives!.Select(drive => (drive.DriveName, drive.IsChecked)), created.Drives!);
            Assert.Equal("secret", created.Password);
            Assert.DoesNotContain("secret", File.ReadAllText("config.json"));
            Assert.IsType<LoginUserViewModel>(_container.Resolve<INavigationStore>().CurrentViewModel);
        }

        [Theory]
        [InlineData("alice", "https://www.example.com", "3389", true, "")]
        [InlineData("علی", "10.0.0.1", "3389", false, Constants.INVALID_CHARACTER)]
        [InlineData("alice", "bad server", "3389", false, Constants.INVALID_IP_ADDRESS)]
        [InlineData("alice", "10.0.0.1", "33a", false, Constants.ENTER_NUMERIC_VALUE)]
        [InlineData("alice", "10.0.0.1", "70000", false, Constants.INVALID_PORT)]
        [InlineData("saved", "10.0.0.9", "3389", false, Constants.USERNAME_EXISTS)]
        [InlineData("alice", "", "3389", false, "")]
        public void Validation_EnablesCreateOnlyForValidNewInput_AndSetsItsMessage(string username, string ip, string port, bool enabled, string helperText)
        {
            Save(new RDPProfile { Id = 1, Username = "saved", IpAddress = "10.0.0.9", Port = 3389 });
            var form = OpenForm(username, ip, port);

            Assert.Equal(enabled, form.CreateProfileCommand.CanExecute(null));
            Assert.Equal(helperText, form.UsernameHelperText + form.IpHelperText + form.PortHelperText);
        }

        [Fact]
        public async Task Edit_OpensFilledWithTheSelectedProfile_AndSavesItInPlace()
        {
            Save(new RDPProfile { Id = 1, Username = "alice", Password = "pw", IpAddress = "10.0.0.1", Port = 3389,
                    IsRedirectPrinter = true, Drives = new List<(string, bool)> { ("C:\\", true) }, Resolution = "800 * 600" },
                new RDPProfile { Id = 2, Username = "bob", IpAddress = "10.0.0.2", Port = 3389 });
            var statusStore = _container.Resolve<IStatusStore>();
            _container.Resolve<IRdpProfileStore>().SelectedProfile = SavedProfiles()[0];
            statusStore.IsEditingMode = true;

            var form = OpenForm("alice", "10.0.0.1", "3389");
            Assert.Equal(("pw", true, "800 * 600"), (form.Password, form.IsRedirectPrinters, form.Resolution));
            Assert.Equal(new[] { ("C:\\", true) }, form.Drives!.Select(drive => (drive.DriveName, drive.IsChecked)));
            Assert.True(form.SaveChangesCommand.CanExecute(null));
            form.Port = "3390";
            await ((AsyncRelayCommand<object>)form.SaveChangesCommand).ExecuteAsync(null!);

            var profiles = SavedProfiles();
            Assert.Equal(new[] { 1, 2 }, profiles.Select(profile => profile.Id));
            Assert.Equal(("alice", 3390, "pw"), (profiles[0].Username, profiles[0].Port, profiles[0].Password));
            Assert.False(statusStore.IsEditingMode);
        }
    }
}
