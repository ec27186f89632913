/*
 * Carries one integer height change with a resize event; the parameterless constructor leaves it
 * at zero, and the other constructor sets it.
 */
using System;

namespace DataBoy
{
    public class ResizeExEventArgs : EventArgs
    {
        private int _heightdelta;

        public int HeightDelta
        {
            get { return _heightdelta; }
            set { _heightdelta = value; }
        }

        public ResizeExEventArgs()
        {
        }

        public ResizeExEventArgs(int heightDelta)
        {
            this.HeightDelta = heightDelta;
        }
        
    }
}
