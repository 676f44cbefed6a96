/*
 * Lazily fetches platform services from ServiceManager.Instance and keeps them in static fields,
 * so every caller in the process shares one cached reference per service. The first access to
 * Messaging, SessionManager, ViewManager or InputManager runs GetService and later accesses reuse
 * the result. ActiveObjectSpace is looked up again on each access, and GeoModel builds on it. No
 * call order is required, because each getter fetches what it needs on demand.
 */
namespace OBVOLIA.Command
{
    public class ServiceManagerHelper
    {
        #region Get Service

        /// <summary>
        /// These four static caches start as null and are filled by their matching getters; they
        /// are shared across all callers.
        /// </summary>
        private static Bentley.CifNET.CadSystem.ISessionManager sSessionManager;
        private static Bentley.CifNET.IMessaging sMessaging;

        private static Bentley.CifNET.Objects.Presentation.IViewManager sViewManager;
        private static Bentley.CifNET.Objects.Presentation.IInputManager sInputManager;

        public static Bentley.CifNET.IMessaging Messaging
        {
            get
            {
                // A null from GetService is not cached, so the lookup is tried again on the next
                // access instead of being remembered as missing.
                if (sMessaging == null)
                {
                    sMessaging = Bentley.CifNET.ServiceManager.Instance.GetService<Bentley.CifNET.IMessaging>();
                }

                return sMessaging;
            }
        }

        public static Bentley.CifNET.CadSystem.ISessionManager SessionManager
        {
            get
            {
                if (sSessionManager == null)
                {
                    sSessionManager = Bentley.CifNET.ServiceManager.Instance.GetService<Bentley.CifNET.CadSystem.ISessionManager>();
                }

                return sSessionManager;
            }
        }

        #region PresentationWrapperServices

        public static Bentley.CifNET.Objects.Presentation.IViewManager ViewManager
        {
            get
            {
                if (sViewManager == null)
                {
                    sViewManager = Bentley.CifNET.ServiceManager.Instance.GetService<Bentley.CifNET.Objects.Presentation.IViewManager>();
                }

                return sViewManager;
            }
        }

        public static Bentley.CifNET.Objects.Presentation.IInputManager InputManager
        {
            get
            {
                if (sInputManager == null)
                {
                    sInputManager = Bentley.CifNET.ServiceManager.Instance.GetService<Bentley.CifNET.Objects.Presentation.IInputManager>();
                }

                return sInputManager;
            }
        }
        #endregion

    
        public static Bentley.CifNET.Objects.IObjectSpace ActiveObjectSpace
        {
            get
            {
                // The manager is fetched on every access rather than cached, so the result follows
                // whichever object space is current.
                Bentley.CifNET.CadSystem.IObjectSpaceManager manager = Bentley.CifNET.ServiceManager.Instance.GetService<Bentley.CifNET.CadSystem.IObjectSpaceManager>();
                // Yields null when either the manager or its ObjectSpace is missing, so callers
                // must check for null.
                if (manager != null && manager.ObjectSpace != null)
                {
                    // Returns the result of GetIsolated rather than the manager's ObjectSpace
                    // itself.
                    return manager.ObjectSpace.GetIsolated();
                }
                return null;
            }

        }

        public static Bentley.CifNET.GeometryModel.GeometricModel GeoModel
        {
            get
            {
                // Reads ActiveObjectSpace on each access, so the lookup is repeated and a null
                // space may be passed on.
                return Bentley.CifNET.GeometryModel.GeometricModel.GetGeometricModelAndCreateIfDontExist(ActiveObjectSpace);
            }
        }


        #endregion
    }
}
