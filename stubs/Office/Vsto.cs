// Stand-in for the VSTO runtime (Microsoft.Office.Tools, Microsoft.VisualStudio.Tools.Applications
// .Runtime), which can't be had here: the add-in base class, its factory and the entry point that
// a host loads an add-in through.
using System;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    /// <summary>Marks the class that the runtime constructs when it loads the add-in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { }
    }

    /// <summary>The calls a host makes, in this order, to load and unload an add-in.</summary>
    public interface IEntryPoint
    {
        void Initialize();
        void InitializeDataBindings();
        void FinishInitialization();
        void OnShutdown();
    }

    /// <summary>The cached-data store of a document; an Outlook add-in has none.</summary>
    public interface ICachedDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }
}

namespace Microsoft.Office.Tools
{
    public class CustomTaskPaneCollection : IDisposable
    {
        public void BeginInit() { }

        public void EndInit() { }

        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public class Factory
    {
        private readonly RibbonFactory _ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory() => _ribbonFactory;

        /// <summary>The ribbons that the runtime created for the add-in.</summary>
        public RibbonBase[] Ribbons => _ribbonFactory.Ribbons.ToArray();

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(object host, object hostItem,
            string primaryCookie, string identifier, object container) => new CustomTaskPaneCollection();
    }

    public abstract class OutlookAddInBase : IEntryPoint
    {
        private readonly IServiceProvider _serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie,
            string identifier)
        {
            _serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected ICachedDataHost DataHost => null;

        protected virtual void Initialize() { }

        protected virtual void InitializeDataBindings() { }

        protected virtual void FinishInitialization() { }

        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);

        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);

        /// <summary>The host's object of that type, such as Outlook's Application.</summary>
        protected T GetHostItem<T>(Type type, string primaryCookie) => (T)_serviceProvider.GetService(type);

        protected void BeginInit() { }

        protected void EndInit() { }

        void IEntryPoint.Initialize() => Initialize();

        void IEntryPoint.InitializeDataBindings() => InitializeDataBindings();

        /// <summary>
        /// Creates every ribbon class of the add-in and loads it, then finishes the add-in's
        /// initialization, which raises Startup.
        /// </summary>
        void IEntryPoint.FinishInitialization()
        {
            foreach (var type in GetType().Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(RibbonBase)) && !t.IsAbstract))
                ((RibbonBase)Activator.CreateInstance(type)).RaiseLoad();
            FinishInitialization();
        }

        void IEntryPoint.OnShutdown() => OnShutdown();
    }
}
