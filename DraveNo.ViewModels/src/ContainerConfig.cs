using System;
using Autofac;
using DraveNo.Models.Context;
using DraveNo.Models.Context.Interfaces;
using DraveNo.ViewModel.Interfaces.Stores;
using DraveNo.ViewModels.Services;
using DraveNo.ViewModels.Services.NavigationInterfaces;
using DraveNo.ViewModels.Services.NavigationServices;
using DraveNo.ViewModels.Stores;
using DraveNo.ViewModels.Stores.Interfaces;
using DraveNo.ViewModels.ViewModels;
using DraveNo.ViewModels.ViewModels.ViewModels;

namespace DraveNo.ViewModels
{
    /// <summary>
    /// Represents the configuration settings for the container.
    /// </summary>
    public static class ContainerConfig
    {
        /// <summary>
        /// Configures the container with the necessary dependencies.
        /// </summary>
        /// <returns>The configured container.</returns>
        public static IContainer Configure()
        {
            var builder = new ContainerBuilder();

            // Not a single instance: each resolve yields a new BaseViewModel.
            builder.RegisterType<BaseViewModel>().As<IBaseViewModel>();
            builder.RegisterType<DriveViewModel>().As<ViewModels.IViewModels.IDriveViewModel>().SingleInstance();
            builder.RegisterType<KeygenViewModel>().As<ViewModels.IViewModels.IKeygenViewModel>().SingleInstance();
            builder.RegisterType<LoginUserViewModel>().As<ViewModels.IViewModels.ILoginUserViewModel>().SingleInstance();
            // Registered per dependency, so every resolve creates a fresh main window view model.
            builder.RegisterType<MainWindowViewModel>().As<ViewModels.IViewModels.IMainWindowViewModel>();
            // Per dependency, so each navigation to the form gets new fields and a fresh Drives
            // list, not one left over from an earlier visit.
            builder.RegisterType<NewProfileViewModel>().As<ViewModels.IViewModels.INewProfileViewModel>();
            // InstancePerDependency is the Autofac default; written out here only to make it
            // explicit.
            builder.RegisterType<SettingViewModel>().As<ViewModels.IViewModels.ISettingViewModel>().InstancePerDependency();


            builder.RegisterType<NavigationService>().As<INavigationService>().SingleInstance();
            builder.RegisterType<NavigationStore>().As<INavigationStore>().SingleInstance();
            builder.RegisterType<StatusStore>().As<IStatusStore>().SingleInstance();
            builder.RegisterType<MessageStore>().As<IMessageStore>().SingleInstance();
            builder.RegisterType<RdpProfileStore>().As<IRdpProfileStore>().SingleInstance();
            builder.RegisterType<RdpSessionStatusStore>().As<IRdpSessionStatusStore>().SingleInstance();
            builder.RegisterType<ModalNavigationService>().As<IModalNavigationService>();
            builder.RegisterType<ModalNavigationStore>().As<IModalNavigationStore>().SingleInstance();


            // Register the services
            builder.RegisterType<DriveManagerService>().As<IDriveManagerService>();
            builder.RegisterType<ProcessService>().As<IProcessService>();
            builder.RegisterType<RDPService>().As<IRDPService>().SingleInstance();
            // Factory used for navigation: it resolves a view model by its runtime Type and casts
            // it, so a registered type that does not implement IBaseViewModel fails with an
            // invalid cast.
            builder.Register<Func<Type, IBaseViewModel>>(context => 
            {
                // The outer context may only be used during registration, so the lasting
                // IComponentContext is resolved and captured for later calls.
                var componentContext = context.Resolve<IComponentContext>();
                return viewModelType => (IBaseViewModel)componentContext.Resolve(viewModelType);
            });

            builder.RegisterType<JsonContext>().As<IJsonContext>();
            builder.RegisterType<FileSystemContext>().As<IFileSystemContext>();

            builder.Register<Serilog.ILogger>(c =>
            {
                // 1000 * 1024 * 15 = 15,360,000 bytes per file before it rolls over.
                long fileSizeLimit = 1000 * 1024 * 15; // 15 Mb File limit
                // A new file is started each day or at the size limit, whichever comes first, and
                // at most three files are kept. shared: true lets several processes write to the
                // same file.
                return new Serilog.LoggerConfiguration()
                    .WriteTo.File(
                            "update_log.txt",
                            outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                            fileSizeLimitBytes: fileSizeLimit,
                            shared: true,
                            rollingInterval: Serilog.RollingInterval.Day,
                            rollOnFileSizeLimit: true,
                            retainedFileCountLimit: 3
                    ).CreateLogger();
            }).SingleInstance();

            // Build may be called only once per ContainerBuilder.
            return builder.Build();
        }
    }
}
