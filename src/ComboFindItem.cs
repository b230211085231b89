using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Altetro
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class ComboFindItem : ComboBox
    {
        /// <summary>
        /// Searching starts at this index, so items before it are never matched; the default 1
        /// skips item 0.
        /// </summary>
        private int _startIt = 1;
        private string _lastMatch;
       
        public ComboFindItem()
        {
            KeyUp += new KeyEventHandler(OnKeyUp);
        }
        [DefaultValue(1),Category("Appearance"), Description("Početni item za traženje")]
        public int StartIt
        { get { return _startIt; } set { _startIt = value; } }
        
        
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Only the letter keys A-Z run the search.
            if (e.KeyCode < Keys.A || e.KeyCode > Keys.Z) return;
            var typed = this.Text;
            for (var kk = _startIt; kk < Items.Count; kk++)
            {
                var item = Items[kk].ToString();
                // Matches items whose start equals the typed text, ignoring case.
                if (item.Length >= typed.Length && (typed + item.Substring(typed.Length)).ToUpper() == item.ToUpper())
                {
                    SelectedIndex = kk;
                    Text = Items[kk].ToString();
                    // Selects the completed remainder so further typing replaces it.
                    SelectionStart = typed.Length;
                    SelectionLength = Text.Length - typed.Length;
                    _lastMatch = Text;
                    return;
                }
            }
            // With no match, restores the last matched text; before any match it is null and the
            // catch sets the length to 0. A list that ends before StartIt keeps its selection.
            if (_startIt < Items.Count) SelectedIndex = _startIt;
            Text = _lastMatch;
            SelectionStart = typed.Length - 1;
            try
            { this.SelectionLength = _lastMatch.Length - typed.Length + 1; }
            catch { SelectionLength = 0; }
        }
    }  
}
