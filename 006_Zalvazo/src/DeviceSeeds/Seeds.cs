using System;
using System.Collections.Generic;
using System.IO;

using SaiNode;
using SaiNode.Schema.SD;

namespace Zalvazo.DeviceSeeds
{
    /// <summary>
    /// The device seeds shipped in the DeviceSeeds folder beside the program, and the one chosen now.
    /// </summary>
    public class Seeds
    {
        static readonly object Padlock = new object();
        static volatile Seeds m_instance = null;

        Seeds()
        {
            string folder = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "DeviceSeeds" );
            if( Directory.Exists( folder ) )
            {
                foreach( string path in Directory.GetFiles( folder, "*.seed" ) )
                {
                    Seed seed = new Seed( path );
                    if( null != seed.Controller ) m_seeds.Add( seed );
                }
            }
            m_curSeed = 0 < m_seeds.Count ? m_seeds[0] : null;
        }

        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static Seeds Instance
        {
            get
            {
                if( null == m_instance )
                {
                    lock( Padlock )
                    {
                        if( null == m_instance )
                        {
                            m_instance = new Seeds();
                        }
                    }
                }
                return m_instance;
            }
        }

        /// <summary>
        /// The seed of the device being edited.
        /// </summary>
        public Seed CurSeed { get { return m_curSeed; } }

        /// <summary>
        /// Mark the profile's controllers ( and their members ) to be written with it.
        /// </summary>
        /// <param name="root">Profile root</param>
        public void EnsureControllerMarkedAsSave( Base root )
        {
            Base controllerList = null == root ? null : root.FindChild( ControllerList.StaticTag );
            if( null == controllerList ) return;

            foreach( Base child in controllerList )
            {
                Controller controller = child as Controller;
                if( null == controller ) continue;

                controller.UpSaveFlag( true );
                controller.ForEach( m => { if( m is Member ) m.Save = true; } );
            }
        }

        /// <summary>
        /// Commands of a seed that the profile assigns are copied to ( or marked saved in ) the profile's command list.
        /// </summary>
        /// <param name="root">Profile root</param>
        public void EnsureAssignedSeedCommandsAreSavedToCommandList( Base root )
        {
            Profile profile = root as Profile;
            if( null == profile ) return;

            List<Guid> assigned = new List<Guid>();
            CollectAssignedCommands( profile.FindChild( ControllerList.StaticTag ), assigned );
            if( 0 == assigned.Count ) return;

            foreach( Seed seed in m_seeds )
            {
                Base seedCommands = null == seed.Root ? null : seed.Root.FindChildRecursive( CommandList.StaticTag );
                if( null == seedCommands ) continue;

                foreach( Base child in seedCommands )
                {
                    Command seedCommand = child as Command;
                    if( null == seedCommand || !assigned.Contains( seedCommand.Guid ) ) continue;

                    CommandList commandList = ProfileParts.FindCommandList( profile ) ?? CommandList.CreateNode( profile );
                    Command command = FindCommand( commandList, seedCommand.Guid );
                    if( null == command )
                    {
                        command = seedCommand.CloneEnsureSave( commandList ) as Command;
                    }
                    command.UpSaveFlag( true );
                }
            }
        }

        static void CollectAssignedCommands( Base node, List<Guid> assigned )
        {
            if( null == node ) return;
            foreach( Base child in node )
            {
                if( !child.Save ) continue; // not written with the profile

                NodeCommandAssignment assignment = child as NodeCommandAssignment;
                if( null != assignment && Guid.Empty != assignment.Command && !assigned.Contains( assignment.Command ) )
                {
                    assigned.Add( assignment.Command );
                }
                CollectAssignedCommands( child, assigned );
            }
        }

        static Command FindCommand( CommandList commandList, Guid guid )
        {
            foreach( Base child in commandList )
            {
                Command command = child as Command;
                if( null != command && command.Guid == guid ) return command;
            }
            return null;
        }

        List<Seed> m_seeds = new List<Seed>();
        Seed m_curSeed;
    }
}
