/*
 * Names four mouse states, numbered from zero upward.
 */
using System.Windows.Forms;

namespace Altetro
{
    public enum MouseState
    {
        /// <summary>
        /// Enter is zero, so an unassigned MouseState reads as Enter.
        /// </summary>
        Enter,
        Leave,
        Down,
        Up
    }
}
