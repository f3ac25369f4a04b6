using Autofac;
using DraveNo.Models.Context.Interfaces;
using DraveNo.ViewModels;
using DraveNo.ViewModels.Commands.Commands;
using DraveNo.ViewModels.Services;
using DraveNo.ViewModels.Stores.Interfaces;
using DraveNo.ViewModels.ViewModels.IViewModels;
using DraveNo.ViewModels.ViewModels.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DraveNo.Example
{
    /// <summary>
    /// Plays the view's part: opens the new-profile form, fills it from the arguments
    /// (user, server, port, password) and, when Create is enabled, runs it.
    /// </summary>
    public class Program
    {
        private static async Task Main(string[] args)
        {
            using var container = ContainerConfig.Configure();
            var navigationStore = container.Resolve<INavigationStore>();
            container.Resolve<INavigationService>().NavigateTo<INewProfileViewModel>();

            var form = (NewProfileViewModel)navigationStore.CurrentViewModel!;
            form.Username = args.ElementAtOrDefault(0);
            form.Ip = args.ElementAtOrDefault(1);
            form.Port = args.ElementAtOrDefault(2);
            form.Password = args.ElementAtOrDefault(3);

            bool canCreate = form.CreateProfileCommand.CanExecute(null);
            Console.WriteLine($"Username: {form.UsernameHelperText}");
            Console.WriteLine($"Server: {form.IpHelperText}");
            Console.WriteLine($"Port: {form.PortHelperText}");
            Console.WriteLine($"Create enabled: {canCreate}");
            if (!canCreate)
            {
                return;
            }

            await ((AsyncRelayCommand<object>)form.CreateProfileCommand).ExecuteAsync(null!);
            foreach (var profile in container.Resolve<IJsonContext>().ProfileRepository.GetRDPConfigs())
            {
                Console.WriteLine($"Profile {profile.Id}: {profile.Username}@{profile.IpAddress}:{profile.Port}, {profile.Drives?.Count} drives");
            }
            Console.WriteLine($"Shown: {navigationStore.CurrentViewModel?.GetType().Name}");
        }
    }
}
