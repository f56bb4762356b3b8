using System;

using SaiFile;
using SaiNode;
using SaiNode.Schema.SD;

namespace Zalvazo.DeviceSeeds
{
    /// <summary>
    /// A device seed: the controller of one device as it leaves the factory (guid, group, members, control list).
    /// </summary>
    public class Seed
    {
        /// <summary>
        /// Read a seed file ( .pr0 format with the seed's Controller under its root ).
        /// </summary>
        /// <param name="path">Seed file</param>
        public Seed( string path )
        {
            Pr0file file = new Pr0file();
            if( file.Open( path ) && null != file.Root )
            {
                m_root = file.Root;
                m_controller = m_root as Controller ?? m_root.FindChildRecursive( Controller.StaticTag ) as Controller;
            }
        }

        /// <summary>
        /// Seed root: the controller and the commands that come with the device.
        /// </summary>
        public Base Root { get { return m_root; } }

        /// <summary>
        /// The seed's controller ( shared read only data ).
        /// </summary>
        public Controller Controller { get { return m_controller; } }

        /// <summary>
        /// Add this seed's controller to the profile unless it is there (found by its guid).
        /// A controller added gets a shift list with one new shift state.
        /// </summary>
        /// <param name="profile">Profile</param>
        /// <returns>The profile's controller for this seed</returns>
        public Controller AddTo( Profile profile )
        {
            Controller controller = ProfileParts.FindController( profile, m_controller.Guid );
            if( null != controller ) return controller;

            ControllerList controllerList = profile.FindChild( ControllerList.StaticTag ) as ControllerList;
            if( null == controllerList )
            {
                controllerList = ControllerList.CreateNode( profile );
            }

            controller = m_controller.CloneNoSave( controllerList ) as Controller;

            ShiftList shiftList = ShiftList.CreateNode( controller );
            Shift shift = Shift.CreateNode( shiftList );
            shift.Guid = Guid.NewGuid();
            shift.Fallback = shift.Guid;
            return controller;
        }

        Base m_root;
        Controller m_controller;
    }
}
