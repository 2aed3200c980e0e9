/*
 * Hosts the REST API: controllers run behind ActionExceptionFilter, services come from
 * ServiceObjects, and the app serves requests until shutdown.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Tallevio.CR.Agent.Api.Rest.Filters;
using Tallevio.CR.Agent.Core.Services;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllers(options => options.Filters.Add<ActionExceptionFilter>());
builder.Services.ServiceObjects();

var app = builder.Build();
app.MapControllers();
app.Run();
