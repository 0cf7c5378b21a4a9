/*
 * Registers in Autofac every non-interface, non-generic type whose full name starts with the
 * Application prefix, keyed by the interfaces it implements.
 */
using Autofac;
using System;
using System.Linq;

namespace Draberix.ProductQuotation.Application
{
    public class ApplicationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Only assemblies already loaded when Load runs are scanned.
            builder.RegisterAssemblyTypes(AppDomain.CurrentDomain.GetAssemblies())
                .Where(type => type.FullName != null
                    && type.FullName.StartsWith("Draberix.ProductQuotation.Application")
                    && !type.IsInterface
                    && !type.IsGenericType)
                .AsImplementedInterfaces();

            base.Load(builder);
        }
    }
}
