/*
 * Registers this layer's services with the dependency injection container, all as singletons, plus
 * a named HttpClient for the payment terminal client.
 */
using Microsoft.Extensions.DependencyInjection;
using Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer;
using Tallevio.CR.Agent.Core.Services.DataAccess.Printing;
using Tallevio.CR.Agent.Core.Services.DataAccess.Station;
using Tallevio.CR.Agent.Core.Services.DataAccess.PayPad;

namespace Tallevio.CR.Agent.Core.Services
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection ServiceObjects(this IServiceCollection services)
        {
            services.AddHttpClient<PaypadClient>("PaypadClient");
            // The final registration makes HttpClient itself resolvable, created by the factory
            // under the "PaypadClient" name. The singleton PaypadClient receives it through its
            // constructor and keeps that one client for the container's lifetime.
            services.AddSingleton<IHostService, HostService>()
                .AddSingleton<IPrintingService, PrintingService>()
                .AddSingleton<IWorkStationStore, WorkStationStore>()
                .AddSingleton<IPrinterFactory, PrinterFactory>()
                .AddSingleton<ICashDrawerService, CashDrawerService>()
                .AddSingleton<ICashDrawerFactory, CashDrawerFactory>()
                .AddSingleton<IFileDataAccess, FileDataAccess>()
                .AddSingleton<ITerminalService, TerminalService>()
                .AddSingleton<IPaypadClient, PaypadClient>()
                .AddSingleton((provider) => provider.GetRequiredService<IHttpClientFactory>().CreateClient("PaypadClient"));
            return services;
        }
    }
}
