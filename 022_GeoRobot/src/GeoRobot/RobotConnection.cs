/*
 * Obtains a Robot application object over COM and, through it, the current project's structure.
 * Both public entry points choose between two private helpers using the same flag. True creates an
 * instance and, if it is hidden, makes it visible with a new 2D frame project. False creates an
 * instance and discards it when it is hidden. Both helpers build the object from the class id in
 * RobotGUID.APPLICATION_CLSID.
 */
using System;
using System.Runtime.InteropServices;
using RobotOM;

using System.Runtime.CompilerServices;

namespace GeoRobot
{
    public partial class RobotConnection
    {
        /// <summary>
        /// 与活动 Robot 程序链接
        /// </summary>
        /// <param name="IfRobotNotActive_Run"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IRobotApplication Connection(bool IfRobotNotActive_Run)
        {
            // With false, the result is null when the created instance is hidden, so callers must
            // check for null before using it.
            if (!IfRobotNotActive_Run)
            {
                return (IRobotApplication)(IRobotApplication)GetActiveObject();
            }
            else
            {
                return (IRobotApplication)LaunchNewApp();
            }

        }

        /// <summary>
        /// 与活动 Robot 程序链接
        /// </summary>
        /// <param name="IfRobotNotActive_Run"></param>
        /// <returns></returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RobotOM.RobotStructure GetStructure(bool IfRobotNotActive_Run)
        {
            IRobotApplication robapp;

            // This makes the same choice as Connection. The null test below matters only on the
            // false path, because a hidden instance is the one case that yields null.
            robapp = (IRobotApplication)(IfRobotNotActive_Run ? LaunchNewApp() : GetActiveObject());

            if (robapp != null)
                return robapp.Project.Structure;
            return null;
        }
        #region  与Robot 链接
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static RobotOM.IRobotApplication LaunchNewApp()
        {
            RobotOM.IRobotApplication localApp;
            localApp = (RobotApplication)Activator.CreateInstance
                (
                     Type.GetTypeFromCLSID(new Guid(RobotGUID.APPLICATION_CLSID))
                );

            // Only a hidden instance is made interactive and visible, and starts a new 2D frame
            // project. A visible one is left as it is, with its open project.
            if (localApp.Visible == 0)
            {
                localApp.Interactive = 1;
                localApp.Visible = 1;
                localApp.Project.New(RobotOM.IRobotProjectType.I_PT_FRAME_2D);
            }
            return localApp;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IRobotApplication GetActiveObject()
        {
            IRobotApplication robApp;
            robApp = (RobotApplication)Activator.CreateInstance
                (
                     Type.GetTypeFromCLSID(new Guid(RobotGUID.APPLICATION_CLSID))
                );
            // A hidden instance counts as not active, so the reference is dropped and null is
            // returned in its place.
            if (robApp.Visible == 0)
            {
                robApp = null;
            }

            return robApp;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RobotConnection()
        {
            Initialize_Component();
            
        }

        
        #endregion
    }
}
