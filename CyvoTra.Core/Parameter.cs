/*
 * Name and value string pair; ExperimentBuilder passes it on only when both are non-empty.
 */
namespace CyvoTra.Core
{
    #region Usings


    #endregion //Usings
    
    public struct Parameter
    {
        public string Name
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }
    }
}
