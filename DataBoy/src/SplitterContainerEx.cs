using System;
using System.Windows.Forms;

namespace DataBoy
{
    /// <summary>
    /// Provide menu ex extra functions against SplitContainer
    /// </summary>
    public partial class SplitterContainerEx : UserControl
    {
        /// <summary>
        /// Fired when a SplitterContainerEx resized.  Provide the height delta
        /// </summary>
        public event EventHandler<ResizeExEventArgs> ResizeEx;

        /// <summary>
        /// Splitter distance at the last sync; the ResizeEx delta is the current distance minus
        /// this.
        /// </summary>
        private int _previousSplitterDistance;
        private SplitterContainerEx _containingSplitContainerEx; //Containing - the container contains this
        private int _splitterWidth;
        public int PreviousSplitterDistance
        {
            get { return _previousSplitterDistance; }
            set { _previousSplitterDistance = value; }
        }

        public SplitterContainerEx()
        {
            InitializeComponent();
            // The designer's distance is the baseline until SetSplitterDistance sets one.
            ReCalcHeight();
        }

        /// <summary>
        /// Get the Panel1 of the SplitterContainerEx
        /// </summary>
        public Panel Panel1
        {
            get
            {
                return this.splitContainer1.Panel1;
            }
        }

        /// <summary>
        /// Get the Panel2 of the SplitterContainerEx
        /// </summary>
        public Panel Panel2
        {
            get
            {
                return this.splitContainer1.Panel2;
            }
        }

        /// <summary>
        /// Get the SplitContainer of the SplitterContainerEx
        /// </summary>
        public SplitContainer Splitter
        {
            get
            {
                return this.splitContainer1;
            }
        }

        public SplitterContainerEx ContainingSplitContainerEx
        {
            get
            {
                return this._containingSplitContainerEx;
            }
            set
            {
                this._containingSplitContainerEx = value;
            }
        }

        /// <summary>
        /// When panel1 and panel2 were resized, caused the height of the splitter resized, force to resize the parent 
        /// splitter container
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {   
            // This is read before ReCalcHeight overwrites the baseline. With horizontal
            // orientation the distance is Panel1's height, e.g. 79 dragged to 100 gives a delta of
            // 21.
            int heightDelta = this.Splitter.SplitterDistance - this.PreviousSplitterDistance;
            ReCalcHeight();
            if (ResizeEx != null)
            {
                ResizeEx(this, new ResizeExEventArgs(heightDelta));
            }
        }        

        /// <summary>
        /// Extend the height
        /// </summary>
        /// <param name="heightDelta"></param>
        public void ReAdjustHeight(int heightDelta)
        {
            // This goes through SetHeight, so no ResizeEx is raised; e.g. height 237 with a delta
            // of 21 becomes 258.
            this.SetHeight(this.Height + heightDelta);
        }      

        private void ReCalcHeight()
        {
            this.PreviousSplitterDistance = this.Splitter.SplitterDistance;
        }

        /// <summary>
        /// Property wrapping the splitcontainer's SplitterWidth
        /// </summary>
        public int SplitterWidth
        {
            get
            {
                return this.splitContainer1.SplitterWidth;
            }
            set
            {
                this.splitContainer1.SplitterWidth = value;
            }
        }

        /// <summary>
        /// Set the splitter's distance of the SplitterContainerEx without raising resize event
        /// </summary>
        /// <param name="distance"></param>
        public void SetSplitterDistance(int distance)
        {   
            // Detaching stops programmatic changes from raising ResizeEx. Removal works with a new
            // delegate because delegates compare equal by target and method.
            this.Splitter.SplitterMoved -= new SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.Splitter.SplitterDistance = distance;

            //To correct the height unexpected increasing of the control
            this.Splitter.SplitterDistance = this.Splitter.SplitterDistance - 1;
            this.Splitter.SplitterDistance = this.Splitter.SplitterDistance + 1; 
            this.Splitter.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);

            // The new distance becomes the baseline, so the next drag's delta is measured from it.
            ReCalcHeight();
        }

        /// <summary>
        /// Set height of the SplitterContainerEx without raising resize event
        /// </summary>
        /// <param name="height"></param>
        public void SetHeight(int height)
        {
            //When the child's height changed, this control might also change its size due to Dock and Anchor
            this.Splitter.SplitterMoved -= new SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // The baseline is left unchanged here. With FixedPanel.Panel1, Panel1 keeps its height
            // when the control is resized.
            this.Height = height;

            // The net change is zero; the distance ends where it started.
            this.Splitter.SplitterDistance = this.Splitter.SplitterDistance - 1;
            this.Splitter.SplitterDistance = this.Splitter.SplitterDistance + 1;

            this.Splitter.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
        }
    }
}
