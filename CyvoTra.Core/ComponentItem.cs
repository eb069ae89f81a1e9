/*
 * Serializable record of one experiment component: its Id, kind, identifier, name, content and
 * script text. ExperimentBuilder runs Script for every component and treats it differently
 * depending on IsIncludable.
 */
namespace CyvoTra.Core
{
    #region Usings

    using System;

    #endregion //Usings

    [Serializable]
    public class ComponentItem
    {
        #region Properties

        public Guid Id
        {
            get;
            set;
        }

        public ComponentType Type
        {
            get;
            set;
        }

        public string Identifier
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Content
        {
            get;
            set;
        }

        public string Script
        {
            get;
            set;
        }

        /// <summary>
        /// When false, ExperimentBuilder requires non-empty Content, registers it in the scope and
        /// runs Script wrapped in a function; when true, Script runs exactly as stored.
        /// </summary>
        public Boolean IsIncludable
        {
            get;
            set;
        }

        #endregion //Properties

        /// <summary>
        /// The hash depends only on Id, so changes to any other property leave it the same.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

    public enum ComponentType { Setup, PulseProgram, WaveShape, CPD, Script }
}
