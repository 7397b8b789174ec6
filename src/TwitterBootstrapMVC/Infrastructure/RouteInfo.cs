using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Routing;

namespace TwitterBootstrapMVC.Infrastructure
{
    public class RouteInfo
    {
        /// <summary>
        /// Wraps the passed <see cref="RouteData"/>
        /// </summary>
        /// <param name="data"></param>
        public RouteInfo(RouteData data)
        {
            this.RouteData = data;
        }

        /// <summary>
        /// Gets the <see cref="RouteData"/> for the passed <paramref name="uri"/>
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="applicationPath">Application path of to current application.  This should be the path in the url that goes to the root directory of the MVC application</param>
        public RouteInfo(Uri uri, string applicationPath)
        {
            //If the Application root path matches the uri, it will attempt to remove it
            this.RouteData = RouteTable.Routes.GetRouteData(new InternalHttpContext(uri, applicationPath));
        }

        public RouteData RouteData { get; private set; }

        #region Nested type: InternalHttpContext

        /// <summary>
        /// Minimal context that supplies only a request, enough for route matching against the
        /// global route table.
        /// </summary>
        private class InternalHttpContext : HttpContextBase
        {
            private readonly HttpRequestBase _request;

            public InternalHttpContext(Uri uri, String applicationPath)
            {
                _request = new InternalRequestContext(uri, applicationPath);
                // we don't care about the rest, just yet.
            }

            public override HttpRequestBase Request
            {
                get { return _request; }
            }
        }

        #endregion

        #region Nested type: InternalRequestContext

        private class InternalRequestContext : HttpRequestBase
        {
            private readonly string _appRelativePath;
            private readonly String _pathInfo;

            public InternalRequestContext(Uri uri, String applicationPath)
            {
                // PathInfo carries the query string of the passed uri.
                _pathInfo = uri.Query;

                // Prefix match ignores case and takes whole path segments; an empty, null or root
                // application path, or one the path does not start with, leaves the whole absolute
                // path. Example: "/app/Home/Index" with "/app" gives "/Home/Index", "/app" gives "/".
                var appPath = (applicationPath ?? String.Empty).TrimEnd('/');
                if (appPath.Length > 0 &&
                    (uri.AbsolutePath + "/").StartsWith(appPath + "/", StringComparison.OrdinalIgnoreCase))
                {
                    _appRelativePath = uri.AbsolutePath.Length > appPath.Length ? uri.AbsolutePath.Substring(appPath.Length) : "/";
                }
                else
                {
                    _appRelativePath = uri.AbsolutePath;
                }
            }

            public override string AppRelativeCurrentExecutionFilePath
            {
                // Routing reads the path as app-relative, so "~" is prefixed: "/Home/Index"
                // becomes "~/Home/Index".
                get { return "~" + _appRelativePath; }
            }

            public override String PathInfo
            {
                get { return _pathInfo; }
            }
        }

        #endregion
    }
}
