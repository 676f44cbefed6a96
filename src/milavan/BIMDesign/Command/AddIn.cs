/*
 * MicroStation add-in registered under the task ID EBDCommand. The platform constructs it, and the
 * constructor publishes the instance through the static Addin field. Run then hooks the reload,
 * unload and model-changed events. Only the model-changed handler does anything: when a design
 * file closes, it clears the KSJ working model. The reload and unload handlers are empty.
 */
using System;
using System.Resources;
using KSJ.SDK.MstnNet;

using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using KSJ.SDK.PlatformNET.Environment;
using KSJ.SDK.PlatformNET.ItemType;
using KSJ.SDK.PlatformNET.Tools;
using KSJ.SDK.PlatformNET;
using KSJ.SDK.PlatformNET.DataType;
using System.Windows.Forms;

namespace milavan.BIMDesign.Command
{
    /// <summary>
    /// AddIn implementation class
    /// </summary>
    [AddIn(MdlTaskID = "EBDCommand")]
    internal sealed class AddIn : Bentley.MstnPlatformNET.AddIn
    {
        /// <summary>
        /// Stays null until the platform runs the private constructor, so code that reads it
        /// earlier gets null.
        /// </summary>
        public static AddIn Addin = null;
        #region Methods
        /// <summary>
        /// AddIn constructor method
        /// </summary>
        /// <param name="mdlDesc">MDL descriptor</param>
        private AddIn(IntPtr mdlDesc)
            : base(mdlDesc)
        {
            // Setting this here makes the single platform-created instance reachable from static
            // code.
            Addin = this;
        }
        /// <summary>
        /// AddIn main entry point
        /// </summary>
        protected override int Run(String[] commandLine)
        {
            // Handlers are attached in Run, not in the constructor, so no events reach them before
            // Run executes; the return value of 0 is passed back to the platform.
            base.ReloadEvent += new AddIn.ReloadEventHandler(AddIn_ReloadEvent);
            base.UnloadedEvent += new AddIn.UnloadedEventHandler(AddIn_UnloadedEvent);
            base.ModelChangedEvent += new ModelChangedEventHandler(AddIn_ModelChangedEvent);
            return 0;
        }

        private void AddIn_ModelChangedEvent(Bentley.MstnPlatformNET.AddIn senderIn, ModelChangedEventArgs eventArgsIn)
        {
            // Every change type other than DesignFileClosed is ignored.
            if (eventArgsIn.Change == ModelChangedEventArgs.ChangeType.DesignFileClosed)
            {
                // Clearing the working model here keeps a model from the closed file from staying
                // set for later commands.
                KSJModel.SetWorkingModel(null);
            }
        }

        private void AddIn_ReloadEvent(Bentley.MstnPlatformNET.AddIn sender, AddIn.ReloadEventArgs eventArgs)
        {
            
        }

        private void AddIn_UnloadedEvent(Bentley.MstnPlatformNET.AddIn sender, AddIn.UnloadedEventArgs eventArgs)
        {
            
        }
        #region Addin部分代码
        private static ResourceManager resourceManager
        {
            get
            {
                return milavan.BIMDesign.Command.Properties.Resources.ResourceManager;
            }
        }


        /// <summary>
        /// Adds nothing of its own; it only forwards to the base implementation.
        /// </summary>
        protected override void OnUnloading(AddIn.UnloadingEventArgs eventArgs)
        {
            base.OnUnloading(eventArgs);
        }
        #endregion
        #endregion
    }
}
