using System;
using System.Deployment.Application;
using System.Linq;

namespace ZalroVan.BL
{
    /// <summary>
    /// What ClickOnce published the running program as: the address of its deployment manifest
    /// and the identities of the deployment and of the application. ClickOnce starts the program
    /// with the identity "deployment address#deployment identity/application identity".
    /// </summary>
    internal static class PublishInfo
    {
        public static Uri Uri
        {
            get { return ApplicationDeployment.CurrentDeployment.UpdateLocation; }
        }

        public static Identity DeploymentIdentity
        {
            get { return new Identity(Identities[0]); }
        }

        public static Identity ApplicationIdentity
        {
            get { return new Identity(Identities[1]); }
        }

        private static string[] Identities
        {
            get
            {
                var fullName = AppDomain.CurrentDomain.ApplicationIdentity.FullName;
                return fullName.Substring(fullName.IndexOf('#') + 1).Split('/');
            }
        }

        /// <summary>
        /// One identity, such as "NavTracker.application, Version=1.0.0.0, Culture=neutral,
        /// PublicKeyToken=0123456789abcdef, processorArchitecture=msil".
        /// </summary>
        internal class Identity
        {
            public Identity(string text)
            {
                var parts = text.Split(',').Select(part => part.Trim()).ToArray();
                ApplicationName = parts[0];
                PublicKeyToken = parts.Where(part => part.StartsWith("PublicKeyToken=", StringComparison.OrdinalIgnoreCase))
                    .Select(part => part.Substring("PublicKeyToken=".Length)).FirstOrDefault();
            }

            public string ApplicationName { get; private set; }

            public string PublicKeyToken { get; private set; }
        }
    }
}
