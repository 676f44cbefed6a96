namespace milavan.BIMDesign.Command.Properties
{
    internal class Resources
    {
        internal static System.Resources.ResourceManager ResourceManager { get; } =
            new System.Resources.ResourceManager("milavan.BIMDesign.Command.Properties.Resources", typeof(Resources).Assembly);
    }
}
