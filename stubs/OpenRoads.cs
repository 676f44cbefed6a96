// A plain stand-in for OpenRoads' CifNET services, and (namespace OpenRoads) the host's services.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Bentley.CifNET;
using Bentley.CifNET.CadSystem;
using Bentley.CifNET.Objects;
using Bentley.CifNET.Objects.Presentation;

namespace Bentley.CifNET
{
    public interface IMessaging { }

    public class ServiceManager
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static ServiceManager Instance { get; } = new ServiceManager();

        public T GetService<T>() where T : class
        {
            return services.TryGetValue(typeof(T), out object service) ? (T)service : null;
        }

        public void AddService(Type type, object service)
        {
            services[type] = service;
        }
    }
}

namespace Bentley.CifNET.CadSystem
{
    public interface ISessionManager { }

    public interface IObjectSpaceManager
    {
        IObjectSpace ObjectSpace { get; }
    }
}

namespace Bentley.CifNET.Objects
{
    public interface IObjectSpace
    {
        IObjectSpace GetIsolated();
    }
}

namespace Bentley.CifNET.Objects.Presentation
{
    public interface IViewManager { }
    public interface IInputManager { }
}

namespace Bentley.CifNET.GeometryModel
{
    public class GeometricModel
    {
        private static readonly ConditionalWeakTable<IObjectSpace, GeometricModel> models = new ConditionalWeakTable<IObjectSpace, GeometricModel>();

        public static GeometricModel GetGeometricModelAndCreateIfDontExist(IObjectSpace space)
        {
            return space == null ? null : models.GetValue(space, s => new GeometricModel());
        }
    }
}

namespace Bentley.CifNET.Presentation.SelectionSet { internal class Placeholder { } }
namespace Bentley.CifNET.Objects.Presentation.SelectAgent { internal class Placeholder { } }
namespace Bentley.CifNET.Objects.History { internal class Placeholder { } }
namespace Bentley.CifNET.GeometryModel.SolidKernel { internal class Placeholder { } }
namespace Bentley.CifNET.Transaction { internal class Placeholder { } }
namespace Bentley.CifNET.ECData { internal class Placeholder { } }
namespace Bentley.CifNET.Windowing { internal class Placeholder { } }

namespace OpenRoads
{
    public class HostServices : IMessaging, ISessionManager, IViewManager, IInputManager, IObjectSpaceManager
    {
        public IObjectSpace ObjectSpace { get; set; }
    }

    public class ObjectSpace : IObjectSpace
    {
        private ObjectSpace isolated;

        public IObjectSpace GetIsolated()
        {
            return isolated ?? (isolated = new ObjectSpace());
        }
    }
}
