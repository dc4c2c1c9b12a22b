/*
 * Runs every Autofac demo in a fixed order on one AutofacUsage instance, and each demo replaces
 * its Builder. The demos write their results to Trace listeners rather than the console, and
 * ReadLine keeps the process open at the end.
 */
using System;

namespace AutofacDemo
{
    class Program
    {
        static void Main(string[] args)
        {
            AutofacUsage test = new AutofacUsage();
            test.RegisterInstance1();
            test.RegisterInstance2();
            test.RegisterInstance3();
            test.RegisterTypeNoneParameterConstructor();
            test.RegisterTypeIncludeOneParameterConstructor1();
            test.RegisterTypeIncludeOneParameterConstructor2();
            test.RegisterTypeIncludeOneParameterConstructor3();
            test.RegisterTypeIncludeTwoParametersConstructor();
            test.RegisterTypeCommon1();
            test.RegisterTypeCommon2();
            test.RegisterTypeCommon3();
            test.RegisterAssembly();
            test.RegisterModule();
            // An exception from any demo, such as an unreadable configuration file, ends Main at
            // that point and skips the demos that follow.
            test.RegisterModuleByXML1();
            test.RegisterModuleByXML2();

            Console.ReadLine();
        }
    }
}
