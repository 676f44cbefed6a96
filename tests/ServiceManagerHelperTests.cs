using Bentley.CifNET;
using Bentley.CifNET.CadSystem;
using Bentley.CifNET.GeometryModel;
using OBVOLIA.Command;
using OpenRoads;
using Xunit;

public class ServiceManagerHelperTests
{
    [Fact]
    public void ServicesAreCachedOnceFoundAndTheObjectSpaceIsReadEachTime()
    {
        // This null, followed by the lookup succeeding once the service is registered, shows that
        // a missing service is not cached as null.
        Assert.Null(ServiceManagerHelper.Messaging);
        HostServices services = new HostServices { ObjectSpace = new ObjectSpace() };
        ServiceManager.Instance.AddService(typeof(IMessaging), services);
        Assert.Same(services, ServiceManagerHelper.Messaging);
        ServiceManager.Instance.AddService(typeof(IMessaging), new HostServices());
        Assert.Same(services, ServiceManagerHelper.Messaging);

        Assert.Null(ServiceManagerHelper.ActiveObjectSpace);
        ServiceManager.Instance.AddService(typeof(IObjectSpaceManager), services);
        Assert.Same(services.ObjectSpace.GetIsolated(), ServiceManagerHelper.ActiveObjectSpace);
        GeometricModel model = ServiceManagerHelper.GeoModel;
        Assert.Same(model, ServiceManagerHelper.GeoModel);
        services.ObjectSpace = new ObjectSpace();
        Assert.Same(services.ObjectSpace.GetIsolated(), ServiceManagerHelper.ActiveObjectSpace);
        Assert.NotSame(model, ServiceManagerHelper.GeoModel);
    }
}
