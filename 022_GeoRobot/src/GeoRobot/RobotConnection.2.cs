/*
 * Gets a Robot application object through COM and, depending on the flag, either shows a hidden
 * instance with a new 2D frame project or returns null when the instance is hidden. GetStructure
 * makes the same choice and returns that application's project structure, or null when no
 * application comes back.
 */
using RobotOM;
using System;
using System.Runtime.InteropServices;

namespace GeoRobot
{

    public class RobotConnection
    {
        private const string RobotApplicationClsid = "{2BE03FF4-4291-4747-AF49-5C1D1E5248C0}";

        /// <summary>
        /// Passing true gives an application that is shown if it was hidden; passing false gives
        /// null unless the instance is already visible.
        /// </summary>
        public static IRobotApplication Connection(bool IfRobotNotActive_Run)
        {
            return IfRobotNotActive_Run ? RobotConnection.ActiveRobot() : RobotConnection.InActiveRobot();
        }

        public static RobotStructure GetStructure(bool IfRobotNotActive_Run)
        {
            // The flag picks the same path as Connection, so false with a hidden instance ends in
            // null rather than a structure.
            IRobotApplication robapp = IfRobotNotActive_Run ? RobotConnection.ActiveRobot() : RobotConnection.InActiveRobot();
            if (robapp != null)
            {
                return robapp.Project.Structure;
            }
            return null;
        }

        private static IRobotApplication ActiveRobot()
        {
            IRobotApplication robapp = (RobotApplication)Activator.CreateInstance(typeof(RobotApplication));
            // A hidden instance is made interactive and shown before use, and starts a new 2D
            // frame project. A visible one keeps the project it has open.
            if (robapp.Visible == 0)
            {
                robapp.Interactive = 1;
                robapp.Visible = 1;
                robapp.Project.New(IRobotProjectType.I_PT_FRAME_2D);
            }
            return robapp;
        }

        private static IRobotApplication InActiveRobot()
        {
            IRobotApplication robapp = (RobotApplication)Activator.CreateInstance(typeof(RobotApplication));
            // A hidden instance is not used here, so it is neither shown nor given a new project.
            if (robapp.Visible == 0)
            {
                return null;
            }
            return robapp;
        }
    }
}
