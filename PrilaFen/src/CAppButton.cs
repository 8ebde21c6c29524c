/*
 * Keeps the WPF elements of one launcher button in a row of buttons, and moves and restyles them
 * when focus shifts along the row. The caller assigns each element through the properties and the
 * button's slot through AppShowOrder. It then calls MoveLeft, MoveRight or MoveRightForInit with
 * the slot that gives up focus (iCurBtnId) and a focus position. Each of these computes an X
 * target for the TranslateTransform and a status: this button gains focus (1), loses it (2) or
 * only slides (0). MoveButton animates the slide and fades the small icon against the focus image,
 * name and background, while MoveButtonForInit uses a 0.1 s slide and sets opacities at once; the
 * AbsPos pair instead shifts the canvas margin and also fades the arrows, and each path needs
 * every element it touches to be set first.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PrilaFen
{
    class CAppButton
    {
	/// <summary>
	/// The big hint image goes with the focused state and the small one with the unfocused state;
	/// MoveButton and MoveButtonForInit switch them.
	/// </summary>
	Image  	hintBigImage;
	Image hintSmallImage;

	//for current focus position picture display.
	Image currentFocusImage;

	// for icon flag and icon no.[true] normal icon. [false] exception icon.
	int	iIconFlag ;

	int  iIconNo;

        public string strOptionStart;

        public string strAppPath;

        /// <summary>
        /// Show order of a button that carries hint images; at -1 the hint swap in the Move methods
        /// happens only if AppShowOrder is also -1.
        /// </summary>
        public int iSoNetOrder = -1;

        /// <summary>
        /// Same role as iSoNetOrder, for a second button with hint images.
        /// </summary>
        public int iRecOrder = -1;
        
        public Image HintBigImage {
	        get { return hintBigImage; }
	        set { hintBigImage = value; }
        }

        public Image HintSmallImage {
	        get { return hintSmallImage; }
	        set { hintSmallImage = value; }
        }

	//for current focus position picture display.
	public Image CurrentFocusImage {
	        get { return currentFocusImage; }
	        set { currentFocusImage = value; }
	}

	// for icon flag and icon no.[true] normal icon. [false] exception icon.
	public int IconFlag {
	        get {return iIconFlag;}
	        set { iIconFlag = value; }
	}

	public int IconNo {
	        get {return iIconNo;}
	        set { iIconNo = value; }
	}
	
	/// <summary>
	/// Faded together with the focus image by MoveButton and set directly by MoveButtonForInit; the
	/// AbsPos methods leave it alone.
	/// </summary>
	public Image FocusBackgroundImage {
	        get { return focusBackgroundImage;}
	        set { focusBackgroundImage = value;}
	}
	
	public Image MouseDownImage {
	        get {return mouseDownImage;}
	        set {mouseDownImage = value;}
	}

	public string AppId {
	        get { return strAppId; }
	        set { strAppId = value; }
	}
        
	public Image LeftArrowIamge {
	        get { return leftArrowIamge; }
	        set { leftArrowIamge = value; }
	}
	
	public Image RightArrowIamge {
	        get { return rightArrowIamge; }
	        set { rightArrowIamge = value; }
	}
	
	public TextBox HintTextBox {
	        get { return hintTextBox; }
	        set { hintTextBox = value; }
	}
	
	/// <summary>
	/// MoveButton and MoveButtonForInit animate the X of this transform, so it must be set before
	/// MoveLeft, MoveRight or MoveRightForInit is called.
	/// </summary>
	public TranslateTransform BtnMoveTTransform {
	        get { return m_btnMoveTTransform; }
	        set { m_btnMoveTTransform = value; }
	}
	
	public TextBlock DefNameTextBox {
	        get	 { return defNameTextBox; }
	        set {  defNameTextBox = value; }
	}
	
	/// <summary>
	/// Only the AbsPos methods use it: they move the button by editing this canvas's left margin
	/// instead of the transform.
	/// </summary>
	public Canvas BtnCanvas {
	        get	{ return btnCanvas; }
	        set { btnCanvas = value; }
	}

	public Image SmallIamge {
	        get { return smallIamge; }
	        set { smallIamge = value; }
	}

	public Image BigIamge {
	        get { return bigIamge; }
	        set { bigIamge = value;	}
	}
	
	public string AppName {
	        get { return strAppName; }
	        set { strAppName = value; }
	}
	
	public string AppDefineName {
	        get {return strAppDefineName;}
	        set { strAppDefineName = value; }
	}

	/// <summary>
	/// The button's slot in the row; each move compares it with iCurBtnId and iFocusPos to choose
	/// the distance and the status.
	/// </summary>
	public int AppShowOrder {
	        get { return iAppShowOrder; }
	        set { iAppShowOrder = value; }
	}
        
	/// <summary>
	/// The button at iCurBtnId+1, which gains focus, moves left by distance plus focusLengthAppend,
	/// and every other button moves by distance alone, so the incoming button also covers the extra
	/// width of the focus slot. For example, distance 100 and append 40 shift that slot 140 units
	/// left and the rest 100.
	/// </summary>
	public void MoveLeftAbsPos(int iCurBtnId,int iFocusPos,double distance,double focusLengthAppend){
            int moveStatusFlag = 0;
            double d = distance + focusLengthAppend;

            if( iAppShowOrder == iCurBtnId+1 ){
                moveStatusFlag = 1; //from_small_icon_to_focus;
            }
            else if ( iAppShowOrder == iCurBtnId ){
                moveStatusFlag = 2; //from_focus_to_small_icon;
            }
            else {
                moveStatusFlag = 0;  //don't_move
            }

            if( moveStatusFlag == 1 ){
                Thickness m = btnCanvas.Margin;
                m.Left -= d ;
                btnCanvas.Margin = m;
            }
            else {
                Thickness m = btnCanvas.Margin;
                m.Left -=distance;
                btnCanvas.Margin = m;
            }

            MoveButtonAbsPos( moveStatusFlag );
            
        }

        /// <summary>
        /// Mirror of MoveLeftAbsPos, except that here the button leaving focus (slot iCurBtnId,
        /// status 2) moves right by distance plus focusLengthAppend. Every other button moves by
        /// distance, including the one at iCurBtnId-1 that gains focus.
        /// </summary>
        public void MoveRightAbsPos(int iCurBtnId,int iFocusPos,double distance,double focusLengthAppend){
        int moveStatusFlag = 0;
				double d = distance + focusLengthAppend;

				if( iAppShowOrder == iCurBtnId-1 ){
						//from_small_icon_to_focus;
						moveStatusFlag = 1;
        }
				else if ( iAppShowOrder == iCurBtnId ) {
						//from_focus_to_small_icon;
						moveStatusFlag = 2;
				}
				else {
						//don't_move;
						moveStatusFlag = 0;
				}

				if( moveStatusFlag==2 ){
                    Thickness l = btnCanvas.Margin;
                    l.Left+=d;
                    btnCanvas.Margin = l;
				}
				else{
                    Thickness l = btnCanvas.Margin;
                    l.Left+=distance ;
                    btnCanvas.Margin = l;
				}

				MoveButtonAbsPos( moveStatusFlag );
        }

        /// <summary>
        /// Fades over 0.4 s with fixed From values, so each element starts at full or zero opacity
        /// even if an earlier fade was cut short. Unlike MoveButton, it fades both arrow images and
        /// leaves FocusBackgroundImage alone; status 0 changes nothing.
        /// </summary>
        private void MoveButtonAbsPos(int moveStatusFlag)
        {
            DoubleAnimation doubleAnimation = new DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromSeconds(0.4)));
            DoubleAnimation d_toVisible = new DoubleAnimation(0.0, 1.0, new Duration(TimeSpan.FromSeconds(0.4)));

            switch (moveStatusFlag)
            {
                case 1: //from_small_icon_to_focus;
                    this.smallIamge.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
                    this.CurrentFocusImage.BeginAnimation(UIElement.OpacityProperty, d_toVisible);
                    this.DefNameTextBox.BeginAnimation(UIElement.OpacityProperty, d_toVisible);
                    this.leftArrowIamge.BeginAnimation(UIElement.OpacityProperty, d_toVisible);
                    this.rightArrowIamge.BeginAnimation(UIElement.OpacityProperty, d_toVisible);
                    break;

                case 2: //from_focus_to_small_icon;
                    this.smallIamge.BeginAnimation(UIElement.OpacityProperty, d_toVisible);
                    this.CurrentFocusImage.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
                    this.DefNameTextBox.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
                    this.leftArrowIamge.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
                    this.rightArrowIamge.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
                    break;
                default:
                    break;
            }
        }
		
    private int iAppShowOrder = 0;
		
    private string strAppId;
	
    Image leftArrowIamge,rightArrowIamge;
    TextBox hintTextBox;
    TranslateTransform m_btnMoveTTransform;
    TextBlock defNameTextBox;
    Canvas btnCanvas;
    Image smallIamge,bigIamge;
    Image mouseDownImage,focusBackgroundImage;
    string strAppName;
		
    private string strAppDefineName;

        //20080914 realize like flash button_move method
		//20080919 each button's right or left included 2 button move together.
        public void MoveLeft(int iCurBtnId, int iFocusPos, double distance, double focusLengthAppend)
        {
            // d becomes the X target for the transform. AppShowOrder equals at most one i, so each
            // loop below is only a range test that adds or subtracts focusLengthAppend once or not
            // at all.
            int moveStatusFlag = 0;
            bool bExistHintImage = false;
            double d = distance;

            // Example: iCurBtnId 3, iFocusPos 6, distance -100, append 40. For slot 5, i runs 5..6
            // and matches, so d is -60; slot 8 matches no i and keeps -100.
            if (iCurBtnId + 2 <= iFocusPos)
            {
                for (int i = iCurBtnId + 2; i <= iFocusPos; i++)
                {
                    if (iAppShowOrder == i)
                    {
                        d += focusLengthAppend;
                    }
                }
            }
            else
            {
                // Here the range runs from iFocusPos+1 up to iCurBtnId+1, the slot that gains
                // focus. With iCurBtnId 3 and iFocusPos 2, slots 3 and 4 get distance minus the
                // append.
                for (int i = iFocusPos + 1; i <= iCurBtnId + 1; i++)
                {
                    if (iAppShowOrder == i)
                    {
                        d -= focusLengthAppend;
                    }
                }
            }

            // In a left move, the slot right after iCurBtnId takes focus and iCurBtnId gives it
            // up. The hint flag is raised only for those two slots, and only when they carry hint
            // images.
            if (iAppShowOrder == iCurBtnId + 1)
            {
                moveStatusFlag = 1; //from_small_icon_to_focus;
                if (iAppShowOrder == iSoNetOrder || iAppShowOrder == iRecOrder)
                {
                    bExistHintImage = true;
                }
            }
            else if (iAppShowOrder == iCurBtnId)
            {
                moveStatusFlag = 2; //from_focus_to_small_icon;
                if (iAppShowOrder == iSoNetOrder || iAppShowOrder == iRecOrder)
                {
                    bExistHintImage = true;
                }
            }
            else
            {
                moveStatusFlag = 0;
            }

            MoveButton(moveStatusFlag, d, bExistHintImage);

        }

        /// <summary>
        /// Mirrors MoveLeft: slot iCurBtnId-1 takes focus and iCurBtnId gives it up.
        /// </summary>
        public void MoveRight(int iCurBtnId, int iFocusPos, double distance, double focusLengthAppend)
        {
            bool bExistHintImage = false;
            int moveStatusFlag = 0;
            double d = distance;

            // Slots iCurBtnId..iFocusPos add focusLengthAppend. When iCurBtnId is at least
            // iFocusPos+2, slots iFocusPos+1..iCurBtnId-1 subtract it. When iCurBtnId equals
            // iFocusPos+1, neither branch runs and d stays distance. Example: iCurBtnId 4,
            // iFocusPos 1, append 40: slots 2 and 3 get distance minus 40.
            if (iCurBtnId <= iFocusPos)
            {
                for (int i = iCurBtnId; i <= iFocusPos; i++)
                {
                    if (iAppShowOrder == i)
                    {
                        d += focusLengthAppend;
                    }
                }
            }
            else if (iCurBtnId >= iFocusPos + 2)
            {
                for (int i = iFocusPos + 1; i <= iCurBtnId - 1; i++)
                {
                    if (iAppShowOrder == i)
                    {
                        d -= focusLengthAppend;
                    }
                }
            }


            if (iAppShowOrder == iCurBtnId - 1)
            {
                moveStatusFlag = 1; //from_small_icon_to_focus;
                if (iAppShowOrder == iSoNetOrder || iAppShowOrder == iRecOrder)
                {
                    bExistHintImage = true;
                }
            }
            else if (iAppShowOrder == iCurBtnId)
            {
                moveStatusFlag = 2; //from_focus_to_small_icon;
                if (iAppShowOrder == iSoNetOrder || iAppShowOrder == iRecOrder)
                {
                    bExistHintImage = true;
                }
            }
            else
            {
                moveStatusFlag = 0;  //don't_move
            }

            MoveButton(moveStatusFlag, d, bExistHintImage);

        }

        /// <summary>
        /// A DoubleAnimation with only a To value slides X from its current animated value to
        /// distance, so distance is a target offset, not a step. The first 20% of the 0.4 s
        /// accelerates and the last 60% decelerates; the two ratios together must not exceed 1.
        /// </summary>
        private void MoveButton(int moveStatusFlag,double distance, bool bExistHint)
        {
            DoubleAnimation doubleAnimation = new DoubleAnimation(distance, new Duration(TimeSpan.FromSeconds(0.4)));
            doubleAnimation.AccelerationRatio = 0.2;
            doubleAnimation.DecelerationRatio = 0.6;
            m_btnMoveTTransform.BeginAnimation(TranslateTransform.XProperty, doubleAnimation);

            // The fades last 0.25 s, so opacity settles before the slide ends. Their From values
            // restart each fade from full or zero opacity.
            DoubleAnimation d_toHInvisible = new DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromSeconds(0.25)));
            DoubleAnimation d_toVisible = new DoubleAnimation(0.0, 1.0, new Duration(TimeSpan.FromSeconds(0.25)));

            switch (moveStatusFlag)
            {
                case 1: //from_small_icon_to_focus;
                    this.smallIamge.BeginAnimation(UIElement.OpacityProperty, d_toHInvisible);
                    this.CurrentFocusImage.BeginAnimation(UIElement.OpacityProperty, d_toVisible);
                    this.DefNameTextBox.BeginAnimation(UIElement.OpacityProperty, d_toVisible);
                    this.FocusBackgroundImage.BeginAnimation(UIElement.OpacityProperty, d_toVisible);

                    // IsEnabled follows focus, so the focus image takes input only on the focused
                    // button.
                    this.CurrentFocusImage.IsEnabled = true;
                    
                    // Hint images switch by Visibility, not by fading, and only when the slot
                    // matched iSoNetOrder or iRecOrder.
                    if (bExistHint)
                    {
                        this.HintBigImage.Visibility = Visibility.Visible;
                        this.HintSmallImage.Visibility = Visibility.Hidden;
                    }

                    break;

                case 2: //from_focus_to_small_icon;
                    this.smallIamge.BeginAnimation(UIElement.OpacityProperty, d_toVisible);
                    this.CurrentFocusImage.BeginAnimation(UIElement.OpacityProperty, d_toHInvisible);
                    this.DefNameTextBox.BeginAnimation(UIElement.OpacityProperty, d_toHInvisible);
                    this.FocusBackgroundImage.BeginAnimation(UIElement.OpacityProperty, d_toHInvisible);

                    this.CurrentFocusImage.IsEnabled = false;
                
                    if (bExistHint)
                    {
                        this.HintBigImage.Visibility = Visibility.Hidden;
                        this.HintSmallImage.Visibility = Visibility.Visible;
                    }
                    break;

                default:
                    break;
            }
        }

        //for init file,set pos.
        public void MoveRightForInit(int iCurBtnId, int iFocusPos, double distance, double focusLengthAppend)
        {
            // Computes d and the status exactly as MoveRight does, so a change to one must be made
            // to both. The result goes to MoveButtonForInit, which places the row at its starting
            // layout almost at once.
            int moveStatusFlag = 0;
            bool bExistHintImage = false;
            double d = distance;

            if (iCurBtnId <= iFocusPos)
            {
                for (int i = iCurBtnId; i <= iFocusPos; i++)
                {
                    if (iAppShowOrder == i)
                    {
                        d += focusLengthAppend;
                    }
                }
            }
            else if (iCurBtnId >= iFocusPos + 2)
            {
                for (int i = iFocusPos + 1; i <= iCurBtnId - 1; i++)
                {
                    if (iAppShowOrder == i)
                    {
                        d -= focusLengthAppend;
                    }
                }
            }


            if (iAppShowOrder == iCurBtnId - 1)
            {
                moveStatusFlag = 1; //from_small_icon_to_focus;
                if (iAppShowOrder == iSoNetOrder || iAppShowOrder == iRecOrder)
                {
                    bExistHintImage = true;
                }
            }
            else if (iAppShowOrder == iCurBtnId)
            {
                moveStatusFlag = 2; //from_focus_to_small_icon;
                if (iAppShowOrder == iSoNetOrder || iAppShowOrder == iRecOrder)
                {
                    bExistHintImage = true;
                }
            }
            else
            {
                moveStatusFlag = 0;  //don't_move
            }

            MoveButtonForInit(moveStatusFlag, d, bExistHintImage);

        }

        //for init,realize the buttons pos same with flash
        private void MoveButtonForInit(int moveStatusFlag, double distance, bool bExistHint)
        {
            // Slides to distance in 0.1 s with no easing. The cases below set opacity directly
            // instead of fading, so the starting layout appears without visible transitions.
            DoubleAnimation doubleAnimation = new DoubleAnimation(distance, new Duration(TimeSpan.FromSeconds(0.1)));
            m_btnMoveTTransform.BeginAnimation(TranslateTransform.XProperty, doubleAnimation);

            DoubleAnimation d_toHInvisible = new DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromSeconds(0.25)));
            DoubleAnimation d_toVisible = new DoubleAnimation(0.0, 1.0, new Duration(TimeSpan.FromSeconds(0.25)));

            switch (moveStatusFlag)
            {
                case 1: //from_small_icon_to_focus;
                    this.smallIamge.Opacity = 0.0;
                    this.CurrentFocusImage.Opacity = 1.0;
                    this.DefNameTextBox.Opacity = 1.0;
                    this.FocusBackgroundImage.Opacity = 1.0;
                    this.CurrentFocusImage.IsEnabled = true;

                    if (bExistHint)
                    {
                        this.HintBigImage.Visibility = Visibility.Visible;
                        this.HintSmallImage.Visibility = Visibility.Hidden;
                    }

                    break;

                case 2: //from_focus_to_small_icon;
                    this.smallIamge.Opacity = 1.0;
                    this.CurrentFocusImage.Opacity = 0.0;
                    this.DefNameTextBox.Opacity = 0.0;
                    this.FocusBackgroundImage.Opacity = 0.0;
                    this.CurrentFocusImage.IsEnabled = false;

                    if (bExistHint)
                    {
                        this.HintBigImage.Visibility = Visibility.Hidden;
                        this.HintSmallImage.Visibility = Visibility.Visible;
                    }
                    break;

                default:
                    break;
            }
        }

        //show or hide relative button
        public void HideArrowLeftButton()
        {
            // Hidden keeps the arrow's layout space, so nothing else shifts when an arrow is
            // hidden or shown again.
            this.leftArrowIamge.Visibility = Visibility.Hidden;
        }

        public void HideArrowRightButton()
        {
            this.rightArrowIamge.Visibility = Visibility.Hidden;
        }

        public void ShowArrowLeftButton()
        {
            this.leftArrowIamge.Visibility = Visibility.Visible;
        }

        public void ShowArrowRightButton()
        {
            this.rightArrowIamge.Visibility = Visibility.Visible;
        }
}
}
