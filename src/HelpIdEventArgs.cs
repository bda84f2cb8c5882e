using System.Drawing;
using System.Windows.Forms;

namespace torneTec.PlatformObjects
{
    /// <summary>
    /// extended help event arguments, remaining HelpRequested delegates cannot be used.
    /// </summary>
    class HelpIdEventArgs : HelpEventArgs
    {
        private int m_HelpId;

        /// <summary>
        /// The mouse position goes to the base HelpEventArgs, and helpId travels alongside it as
        /// the help topic ID.
        /// </summary>
        public HelpIdEventArgs(Point mousePos, int helpId) : base(mousePos)
        {
            m_HelpId = helpId;
        }

        public int HelpId
        {
            get
            {
                return m_HelpId;
            }
            set
            {
                m_HelpId = value;
            }
        }
    }
}
