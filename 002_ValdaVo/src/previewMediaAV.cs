/*
 * Shows a top-most preview window that plays one audio or video file through MCI command strings
 * sent to winmm.dll, all addressed to the alias MediaFile. setFileToPlay drives the flow: it stops
 * and closes earlier media, opens the file with video drawn into the picture box, sizes the
 * progress bar from Duration, reads the volume and starts playback. A one-second timer then polls
 * Status and Position to move the bar, shows errors stored by saveErrorMsg and refreshes the
 * volume bar. Volume goes through AudioMixerHelper until a call to it throws, then through MCI for
 * the form's remaining life.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Resources;

namespace ValdaVo
{
    /// <summary>
    /// Summary description for MediaPlayer.
    /// </summary>
    public class previewMediaAV : System.Windows.Forms.Form
    {
        #region windows dll stuff...
        /// <summary>
        /// mciSendString takes an MCI command string and, when a buffer and length are passed,
        /// writes the reply text into it. Every command here names the alias MediaFile, so one
        /// media file is open at a time.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern long mciSendString(
            string strCommand,StringBuilder strReturn,int iReturnLength,IntPtr hwndCallback);
        #endregion
        #region Definitions
        // holds specific info for this video
		struct RECT
		{
			/// <summary>
			/// Holds position and size as x, y, width and height, parsed from MCI's "where ...
			/// destination" reply or copied from the picture box; it stores width and height, not
			/// right and bottom.
			/// </summary>
			public int x;
			public int y;
			public int width;
			public int height;
		};
        private const int timerInterval = 1000;						// update intervall for every second
        private const string wavExtension = ".wav";					// extension for wav file
        /// <summary>
        /// Top of the MCI setaudio range; the Volume setter ignores larger values, and
        /// changeVolumeSource scales the bar to it.
        /// </summary>
        private const int mciVolumeMax = 1000;						// highest volume
        private const int maxVolValue = 65600;						// 65600, highest volume for windows source
        #endregion
        #region Vars
        private System.Windows.Forms.Timer timer;					// updates progressbar
        /// <summary>
        /// Shared reply buffer for every MCI query; each query overwrites it, so its text is read
        /// right after the call that filled it.
        /// </summary>
        private StringBuilder sBuffer = new StringBuilder(128);		// Buffer for strings sent to and from dll
        private string sCommand;									// string to send to dll
        private System.Windows.Forms.PictureBox videobox;			// Target window
        private System.Windows.Forms.HScrollBar barProgress;		// progressbar for video
        /// <summary>
        /// Play sets this directly to false and the Pause property sets it; previewMediaAV_Move
        /// reads it to decide whether to repaint a still frame.
        /// </summary>
        private bool m_Pause=false;									// flag if paused or not  
        private System.Windows.Forms.Panel controlPanel;			// buttons
        private bool isStopped;										// for updating screen after stop
        private int seconds;										// position of media
        private string fileName;									// name of file for videobox
        /// <summary>
        /// Set by saveErrorMsg and cleared by timer_Tick, which shows the collected text once and
        /// stops the timer.
        /// </summary>
        private bool error = false;									// flag for error message
        private string errorMsg = string.Empty;						// error string
        private string errMsgString1 = string.Empty;				// error string messeaged to user
        private string errMsgString2 = string.Empty;				// error string messeaged to user
        private string previewMediaTitel = string.Empty;			// normal message
        private System.Windows.Forms.Label volumeLabel;				// label
        private System.Windows.Forms.Button playButton;				// buttons
        private System.Windows.Forms.Button pauseButton;			// buttons
        private System.Windows.Forms.Button stopButton;				// buttons
        private System.Windows.Forms.Button exitButton;				// buttons
        private RECT orgSize;										// dimension of current media
        private RECT videoBoxSize;									// dimension of video box
        private bool isWave;										// flag for sound only
        private System.Windows.Forms.TrackBar volumeBar;
        /// <summary>
        /// Computed in setOrgSizeRect as height divided by width; a 640 x 480 video gives 0.75,
        /// which fitMediaInScreenWithNativeAspectRatio multiplies widths by.
        /// </summary>
        private float aspectRatio;									// shape of media (width/heigth)
        /// <summary>
        /// Height of the form not taken by the video box or control panel, measured once in the
        /// constructor and subtracted again in sizeHasChanged.
        /// </summary>
        private int titleBarOffset;									// offset height of title bar
        /// <summary>
        /// Starts false; changeVolumeSource sets it after AudioMixerHelper throws and nothing
        /// resets it, so from then on setVolume and volume_Changed use MCI volume.
        /// </summary>
        private bool notSystemVolume;								// flag for changed volume contorll
        private System.ComponentModel.Container components;
        #endregion

        /// <summary>
        /// The parent supplies the back colour, and its Disposed event disposes this preview too.
        /// The designer size becomes the minimum size, which setFileToPlay restores for each new
        /// file.
        /// </summary>
        public previewMediaAV(System.Windows.Forms.Form parentForm)
		{
			InitializeComponent();
			// The icon comes from ScenEdit's resources and is also shown in the picture box until
			// video is drawn over it.
			ResourceManager resources=new ResourceManager(typeof(ScenEdit));
			this.Icon=((Icon)resources.GetObject("$this.Icon"));
			videobox.Image=(Image)(this.Icon.ToBitmap());

            // set some proterties
            this.SizeChanged += new EventHandler(previewMediaAV_SizeChanged);	
			this.BackColor = parentForm.BackColor;

			// destroy self on closing of main window
            parentForm.Disposed += new EventHandler(parentForm_Disposed);

            // set handle for timer that updates progress bar
            timer = new Timer();
            timer.Enabled = false;
            timer.Interval = timerInterval;
            timer.Tick += new EventHandler(timer_Tick);

            // get connected content size 
			orgSize = new RECT();
			videoBoxSize = new RECT();
            // Captures the designer size of the picture box so titleBarOffset can be derived from
            // it below.
            videoBoxToRect();
            
            // set size relative the size of video box
            this.MinimumSize=this.Size;
            titleBarOffset = this.Height - videoBoxSize.height - controlPanel.Height; 

            // Starts in system-volume mode; changeVolumeSource replaces these settings if the
            // mixer fails.
            volumeBar.Maximum = maxVolValue;
            volumeBar.TickFrequency = 6560; 

            pauseButton.Select();
            TranslateGUIstrings();
		}

		/// <summary>
		/// Order matters here: the old media is stopped and closed before Open reuses the alias,
		/// isWave is set before Open picks its command, and the error fields are cleared so only
		/// this file's errors are shown.
		/// </summary>
		public void setFileToPlay(string fileName)
		{
            Stop();

            // before open media stop and clear any earlier setting
            sCommand = "close MediaFile";
            mciSendString(sCommand, null, 0, IntPtr.Zero);

			// Shrinking back raises SizeChanged, whose handler resizes the video box and re-fits
			// the media.
			this.Size=this.MinimumSize;
			this.Text=(new FileInfo(fileName)).Name;	

			// Checking for wav file by checking the extension
			if (Path.GetExtension(fileName)==wavExtension)
				isWave=true;
			else
				isWave=false;

			// when playing wav file some settings are not needed
			if (isWave)
			{
				// Duration returns 0 for audio, so the progress bar has nothing to show and is
				// hidden.
				barProgress.Enabled = false;
				barProgress.Visible = false;
			}
			else
			{
				volumeBar.Enabled = true;
				barProgress.Enabled = true;
				barProgress.Visible = true;
			}		

			error = false;
			errorMsg = string.Empty;
			this.fileName = fileName;
            Open(fileName);	
			
            barProgress.Value = 0;
            int durationTime = Duration();
			barProgress.Maximum = durationTime;
            // Steps are one and ten percent of the length in milliseconds; a 90000 ms clip gives
            // 900 and 9000. With integer division a length under 100 ms gives a small step of 0.
            barProgress.SmallChange = Convert.ToInt32(barProgress.Maximum / 100);	// 1%
			barProgress.LargeChange = Convert.ToInt32(barProgress.Maximum / 10);    // 10%
					
            this.BringToFront();

            // Reads the current volume into the bar before playing; with the mixer this may switch
            // to MCI volume.
            setVolume();			

			Play();
		}

		/// <summary>
		/// Stops and closes the MCI media on every call, whether or not disposing, before releasing
		/// components.
		/// </summary>
		protected override void Dispose( bool disposing )
		{	
			Stop();
			sCommand = "close MediaFile";
			mciSendString(sCommand, null, 0, IntPtr.Zero);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        /// <summary>
        /// Ties this window's lifetime to the parent form's.
        /// </summary>
        private void parentForm_Disposed(object sender, EventArgs e)
        {
            Stop();
            Dispose();
        }

		#region Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(previewMediaAV));
            this.videobox = new System.Windows.Forms.PictureBox();
            this.barProgress = new System.Windows.Forms.HScrollBar();
            this.controlPanel = new System.Windows.Forms.Panel();
            this.volumeLabel = new System.Windows.Forms.Label();
            this.exitButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.pauseButton = new System.Windows.Forms.Button();
            this.playButton = new System.Windows.Forms.Button();
            this.volumeBar = new System.Windows.Forms.TrackBar();
            this.controlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeBar)).BeginInit();
            this.SuspendLayout();
            // 
            // videobox
            // 
            this.videobox.Image = ((System.Drawing.Image)(resources.GetObject("videobox.Image")));
            this.videobox.Location = new System.Drawing.Point(0, 0);
            this.videobox.Name = "videobox";
            this.videobox.Size = new System.Drawing.Size(432, 352);
            this.videobox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.videobox.TabIndex = 0;
            this.videobox.TabStop = false;
            // 
            // barProgress
            // 
            this.barProgress.Location = new System.Drawing.Point(16, 16);
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new System.Drawing.Size(368, 16);
            this.barProgress.TabIndex = 6;
            this.barProgress.Scroll += new System.Windows.Forms.ScrollEventHandler(this.progressBar_Changed);
            // 
            // controlPanel
            // 
            this.controlPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.controlPanel.Controls.Add(this.volumeLabel);
            this.controlPanel.Controls.Add(this.exitButton);
            this.controlPanel.Controls.Add(this.stopButton);
            this.controlPanel.Controls.Add(this.pauseButton);
            this.controlPanel.Controls.Add(this.playButton);
            this.controlPanel.Controls.Add(this.barProgress);
            this.controlPanel.Controls.Add(this.volumeBar);
            this.controlPanel.Location = new System.Drawing.Point(0, 360);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(432, 100);
            this.controlPanel.TabIndex = 7;
            // 
            // volumeLabel
            // 
            this.volumeLabel.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.volumeLabel.Location = new System.Drawing.Point(216, 72);
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.Size = new System.Drawing.Size(88, 16);
            this.volumeLabel.TabIndex = 11;
            this.volumeLabel.Text = "Volume";
            this.volumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // exitButton
            // 
            this.exitButton.BackColor = System.Drawing.SystemColors.Control;
            this.exitButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.exitButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exitButton.Location = new System.Drawing.Point(324, 48);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(60, 30);
            this.exitButton.TabIndex = 10;
            this.exitButton.Text = "Exit";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.BackColor = System.Drawing.SystemColors.Control;
            this.stopButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stopButton.Location = new System.Drawing.Point(144, 48);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(60, 30);
            this.stopButton.TabIndex = 9;
            this.stopButton.Text = "Stop";
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // pauseButton
            // 
            this.pauseButton.BackColor = System.Drawing.SystemColors.Control;
            this.pauseButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pauseButton.Location = new System.Drawing.Point(80, 48);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.Size = new System.Drawing.Size(60, 30);
            this.pauseButton.TabIndex = 8;
            this.pauseButton.Text = "Pause";
            this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
            // 
            // playButton
            // 
            this.playButton.BackColor = System.Drawing.SystemColors.Control;
            this.playButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.playButton.Location = new System.Drawing.Point(16, 48);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(60, 30);
            this.playButton.TabIndex = 7;
            this.playButton.Text = "Play";
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // volumeBar
            // 
            this.volumeBar.LargeChange = 100;
            this.volumeBar.Location = new System.Drawing.Point(208, 40);
            this.volumeBar.Maximum = 1000;
            this.volumeBar.Name = "volumeBar";
            this.volumeBar.Size = new System.Drawing.Size(104, 45);
            this.volumeBar.SmallChange = 10;
            this.volumeBar.TabIndex = 9;
            this.volumeBar.TickFrequency = 100;
            this.volumeBar.ValueChanged += new System.EventHandler(this.volume_Changed);
            // 
            // previewMediaAV
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.ClientSize = new System.Drawing.Size(424, 462);
            this.Controls.Add(this.controlPanel);
            this.Controls.Add(this.videobox);
            this.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "previewMediaAV";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "previewMedia";
            this.TopMost = true;
            this.Move += new System.EventHandler(this.previewMediaAV_Move);
            this.controlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.volumeBar)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// Rescales the volume bar to 0..1000 with ticks and large steps of 100 and small steps of
        /// 10; called once AudioMixerHelper has thrown.
        /// </summary>
        private void changeVolumeSource()
        {
            notSystemVolume = true;
            volumeBar.Maximum = mciVolumeMax;
            volumeBar.TickFrequency = Convert.ToInt32(mciVolumeMax / 10);
            volumeBar.SmallChange = Convert.ToInt32(mciVolumeMax / 100);	 
            volumeBar.LargeChange = Convert.ToInt32(mciVolumeMax / 10);        
        }
        /// <summary>
        /// Pulls the volume into the bar; setting volumeBar.Value to a different value raises
        /// ValueChanged, so volume_Changed writes the same value back to the source.
        /// </summary>
        private void setVolume()
        {
            // if the system volume control is not accepted use media's internal one
            if (notSystemVolume)
            {
                volumeBar.Value = this.Volume;
                return;
            }

            try
            {
                // Any throw here, including a value outside the bar's range, switches to MCI
                // volume for good.
                volumeBar.Value = AudioMixerHelper.GetVolume();
            }
            catch
            {
                changeVolumeSource();
            }
        }

        #region Control MCI thru the dll
        // --------------------------------------------------------------------
        // Control through MCI
        //
        // --------------------------------------------------------------------
        // update progressbar
        private void timer_Tick(object sender, System.EventArgs e)
        {
            // The flag is cleared before the message box and the timer is stopped, so each stored
            // error is shown once; Play or resume restarts the timer.
            if (error)
            {
                error = false;
                notifyError();
                timer.Enabled = false;
            }
            else if (Status() == "stopped")
            {
                // MCI reports "stopped" at the end of playback; Stop rewinds and resets the
                // buttons.
                Stop();
            }
            else if (!isWave)
            {
                try
                {
                    // For video Duration has set MCI's time format to milliseconds, so Position
                    // and the bar's Maximum share that unit.
                    barProgress.Value = this.Position;
                }
                catch
                {
                    // position (seconds)is larger than Duration (seconds), so adjust value
                    barProgress.Maximum = this.Position;
                    barProgress.Value = this.Position;
                }
            }

            // update volume control
            setVolume();
        }
        // stop send stop and clears flags and button settings 
        private void Stop()
        {
			// Setting Position sends "play from 0" before the stop command, leaving the media at
			// its start.
			this.Position = 0;
            sCommand = "stop MediaFile";
            mciSendString(sCommand, null, 0, IntPtr.Zero);

            isStopped = true;
            // Disabling the timer ends polling in timer_Tick until Play enables it again.
            timer.Enabled = false;
            barProgress.Value = barProgress.Minimum;
            pauseButton.Enabled = false;
			playButton.Enabled = true;
        }
        // update when pausing 
        private bool Pause
        {
            get
            {
                return m_Pause;
            }
            set 
            {
                // True sends pause and disables the timer; false sends resume and enables it.
                // Buttons are left to the callers.
                bool enabledTimer=false;
                m_Pause = value;
                if(m_Pause)
                {
                    sCommand = "pause MediaFile";
                    enabledTimer=false;
                }
                else
                {
                    sCommand = "resume MediaFile";
                    enabledTimer=true;
                }

                mciSendString(sCommand, null, 0, IntPtr.Zero);
                timer.Enabled = enabledTimer;
            }
        }
        // send command to open selected file 
        private void Open(string sFileName)
        {		
            if (Status() == "playing")
				Close();

			try
			{
				// Audio opens with MCI's default device for the file; video opens as mpegvideo
				// with its window made a child of the picture box, whose handle is passed as a
				// number.
				if (isWave)			
					sCommand = "open \"" + sFileName + "\" alias MediaFile";				
				else
					sCommand = "open \"" + sFileName + "\" alias MediaFile type mpegvideo style child parent " + videobox.Handle.ToInt32(); // Setting window parent

                mciSendString(sCommand, null, 0, IntPtr.Zero);

                // setting original size and position for media
                sCommand = "where MediaFile destination";
                // The reply holds x, y, width and height separated by spaces. If it is empty,
                // orgSize keeps its earlier values.
                mciSendString(sCommand, this.sBuffer, 128, IntPtr.Zero);

				if(sBuffer.Length > 0)
					setOrgSizeRect(sBuffer.ToString());

                // fit media within video box
                fitMediaInScreenWithNativeAspectRatio();
					
			}
			catch (Exception e)
			{
				// Errors are only stored here; timer_Tick shows them on a later tick.
				saveErrorMsg(this.errMsgString2 +"\r\n\r\n" + sFileName + "\r\n\r\nError:" + e.Message);
			}		
        }
        // save size of media for later use in fitScreen
        private void setOrgSizeRect(string data) 
        {
            // Splits into at most four parts; a reply with fewer than four numbers throws, and
            // Open catches that and stores it as an error.
            char[] charSeparators = new char[] { ' '};
            string[] splitData=data.Split(charSeparators,4);
            orgSize.x = Convert.ToInt32(splitData[0]);
            orgSize.y = Convert.ToInt32(splitData[1]);
            orgSize.width = Convert.ToInt32(splitData[2]);
            orgSize.height = Convert.ToInt32(splitData[3]);
            aspectRatio = (float)orgSize.height / (float)orgSize.width;
        }
        // set commands to play media and update button setting
        private void Play()
        {
            // MCI play continues from the current position, so after a pause playback resumes and
            // after Stop it starts at the beginning.
            sCommand = "play MediaFile";
            mciSendString(sCommand, null, 0, IntPtr.Zero);

            // Assigned directly rather than through Pause, so no resume command is sent.
            m_Pause = false;
            isStopped = false;
			timer.Enabled = true;
            pauseButton.Enabled = true;
			playButton.Enabled = false;
        }
        // not in use
        private void FullScreen() {
            sCommand = "play MediaFile FullScreen";
            mciSendString(sCommand, null, 0, IntPtr.Zero);
        }
        // actual position (seconds) / set position (seconds) of media
        private int Position
        {
            get
            {
                // The reply is parsed as an integer; a failed parse, such as on an empty reply,
                // gives 0.
                sCommand = "status MediaFile position";
                mciSendString(sCommand, sBuffer, sBuffer.Capacity, IntPtr.Zero);				
				try
				{
					seconds = int.Parse(sBuffer.ToString());								
				}
				catch
				{
					seconds =0;
				}

                return seconds;
            }
            set
            {
                seconds = value;
                // Seeking also starts playback; progressBar_Changed pauses again afterwards when
                // the media was not playing.
                sCommand = "play MediaFile from " + seconds.ToString();
                mciSendString(sCommand, null, 0, IntPtr.Zero);
            }
        }
		// duration (seconds) of media
        public int Duration()
        {
            // Returns 0 for audio and after a failed query. For video it first sets MCI's time
            // format to milliseconds, which is also the unit Position reads and writes.
            int duration=0;
            if (isWave)
                return 0;

            // set time format
            sCommand = "set MediaFile time format ms";
            mciSendString(sCommand, sBuffer, 128, IntPtr.Zero);

            // get length/duration
            sCommand = "status MediaFile length";
            mciSendString(sCommand, sBuffer, 128, IntPtr.Zero);

			try
			{
				// An empty or non-numeric reply stores an error that timer_Tick will show.
				if (sBuffer.Length > 0)
					duration = int.Parse(sBuffer.ToString());
				else
					saveErrorMsg(errMsgString1 + "\r\n\r\n" +fileName);
			}
			catch
			{
				saveErrorMsg(errMsgString1 + "\r\n\r\n" + fileName);		
			}

            return duration;
        }
        // maximizes media within video box and maintain aspect rate
        private void fitMediaInScreenWithNativeAspectRatio() {
            // Skipped while no media size is known. Fills the box width and derives the height; if
            // that is too tall, fills the height and centres horizontally instead. Example: box
            // 432 x 352 with ratio 0.75 gives height 324, which fits, so x is 0 and y is (352 -
            // 324) / 2 = 14.
            if (orgSize.width + orgSize.height > 0) {

                //get new video box size
                videoBoxToRect();

				int x=0;
				int y=0;
                int width = videoBoxSize.width;
                int height = Convert.ToInt32(width * aspectRatio);

				// if width does fit try with height, then adjust
                if (height > videoBoxSize.height) {
                    height = videoBoxSize.height;
                    width = Convert.ToInt32(height/aspectRatio);
					x=(videoBoxSize.width-width)/2;
                }

				// Vertical centring applies in both cases; it is 0 when the height was clamped to
				// the box.
				y=(videoBoxSize.height-height)/2;

                // setting new dimensions
				sCommand ="put MediaFile window at "+x+" "+y+" "+ width + " "+height;
                mciSendString(sCommand, null, 0, IntPtr.Zero);
            }
        }
        // save new values what the video box is set to
        private void videoBoxToRect()
        {
            // Read again on each fit because sizeHasChanged resizes the picture box just before.
            videoBoxSize.x = videobox.Location.X;
            videoBoxSize.y = videobox.Location.Y;
            videoBoxSize.width = videobox.Size.Width;
            videoBoxSize.height = videobox.Size.Height;
        }
        // update media and video box size when new main window size
        private void sizeHasChanged() {
            // if larger mediafile
            videobox.Width = this.Width;
            // The box takes all height not used by the control panel and the offset measured in
            // the constructor.
            videobox.Height = this.Height - controlPanel.Height - titleBarOffset;
            
            // Runs after the box resize, since the fit reads the new box size.
            fitMediaInScreenWithNativeAspectRatio();
            // Centres the control panel horizontally and keeps its current vertical position.
            System.Drawing.Point newLocation = new System.Drawing.Point(
                (this.Width - controlPanel.Width) / 2, controlPanel.Location.Y);
            controlPanel.Location = newLocation;
        }
        // main window has been resized
        private void previewMediaAV_SizeChanged(object sender, EventArgs e)
        {
            sizeHasChanged();
            // A resize during playback restores the playing button state.
            if (Status() == "playing")
            {
                pauseButton.Enabled = true;
                playButton.Enabled = false;
            }
        }
        // not in use
        private void setAutoSize() {
            sCommand = "put MediaFile window at 0 0 " + videoBoxSize.width + " " + videoBoxSize.height;
            mciSendString(sCommand, null, 0, IntPtr.Zero);	
        }
        
        // actual volume of media
        private int Volume
        {
            get
            {
                // An empty mode reply gives 0. With an empty volume reply, audio reports the bar's
                // maximum and video 0.
                if (Status() != "")
                {
                    mciSendString("status MediaFile volume", sBuffer, sBuffer.Capacity, IntPtr.Zero);
                    if (sBuffer.Length > 0)
                        return int.Parse(sBuffer.ToString());

                    else if (isWave)
                        return volumeBar.Maximum;
                    else
                        return 0;
                }
                else
                    return 0;
            }

            set
            {
                // Values above 1000 are dropped without a command.
                if (value <= mciVolumeMax)
                    // also when setting up the media, the volume need to be set with a command
                    mciSendString("setaudio MediaFile volume to " + value.ToString(), null, 0, IntPtr.Zero);
            }
        }
        // 5 modes which may return : playing, paused, _ , stopped, _  (_means undefined ) 
        public string Status()
        {
            // Returns the raw mode reply, such as "playing", "paused" or "stopped"; callers
            // compare it as an exact string.
            mciSendString("status MediaFile mode", sBuffer, sBuffer.Capacity, IntPtr.Zero);
            return sBuffer.ToString();
        }

		#endregion
        #region Buttons
        // buttons
        private void exitButton_Click(object sender, System.EventArgs e)
        {
            // Dispose also stops and closes the media, so the form ends here.
            timer.Enabled = false;
            Stop();		
            Dispose();
        }

        private void stopButton_Click(object sender, System.EventArgs e)
        {
            barProgress.Value = barProgress.Minimum;
            Stop();
        }

        private void pauseButton_Click(object sender, System.EventArgs e)
        {
            // The Pause setter sends the MCI pause and stops the timer; the buttons are swapped
            // here.
            Pause = true;				// pause or play, Pause updates the buttons handlings
            pauseButton.Enabled = false;
            playButton.Select();
            playButton.Enabled = true;
        }

		private void playButton_Click(object sender, System.EventArgs e)
		{
            pauseButton.Select();
			Play();
		}

        // volumebar, updates when dragged pointer has been released
        private void volume_Changed(object sender, System.EventArgs e)
        {
            // Writes the bar value to the active source. If the mixer throws, switches to MCI
            // volume and retries there; a second failure is shown in a message box.
            if (notSystemVolume)
            {
                this.Volume = volumeBar.Value;
                return;
            }

            try
            {
                AudioMixerHelper.SetVolume(volumeBar.Value);
            }
            catch
            {
                // maybe system control is not accepted thru this dll
                // in this case media's internal volume control will be used
                try
                {
                    changeVolumeSource();
                    this.Volume = volumeBar.Value; 
                }
                catch(Exception ex)
                {
                    MessageBox.Show(this, "Error: " + ex.Message, "Error");
                }

            }
        }
        // progressbar
        private void progressBar_Changed(object sender, ScrollEventArgs e)
        {
            // The Position setter always starts playback, so media that was paused or stopped
            // before the scroll is paused again at the new spot.
            bool isPlaying = false;
            if (Status() == "playing")
                isPlaying = true;

            // see timer_tick for additional updating of progressbar
            this.Position = barProgress.Value;

            // keep on playback if 
            if (!isPlaying)
                this.Pause = true;
		}
		#endregion
		#region Error messages to user

		private void notifyError()
		{
			// Shows every message collected since setFileToPlay last cleared them.
			MessageBox.Show(this,errorMsg,this.previewMediaTitel, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);		
		}
		private void saveErrorMsg(string message)
		{
			this.error=true;			
			// Messages accumulate, each on its own lines, until setFileToPlay clears them.
			this.errorMsg += "\r\n" + message + "\r\n";
		}
		#endregion

		/// <summary>
		/// Replaces designer texts with translations from Params.resTranslate and loads the message
		/// prefixes used by Open and Duration.
		/// </summary>
		private void TranslateGUIstrings() {
            exitButton.Text = Params.resTranslate("exit");
            playButton.Text = Params.resTranslate("play");
            pauseButton.Text = Params.resTranslate("pause");
            stopButton.Text = Params.resTranslate("stop");
            volumeLabel.Text = Params.resTranslate("volume");
            previewMediaTitel = Params.resTranslate("previewMedia");
            errMsgString1 = Params.resTranslate("mediaCanNotPreview");
            errMsgString2 = Params.resTranslate("previewErrorOpeningMci");
		}

		private void previewMediaAV_Move(object sender, System.EventArgs e)
		{
			// Only done while not playing; audio has no window, and the current frame is redrawn
			// through the picture box handle.
			if (m_Pause || isStopped)
			{
				if (!isWave)
				{
					// just after dragging to another location media window is blank, update window
					sCommand = "update MediaFile hdc " + videobox.Handle.ToInt32();
					mciSendString(sCommand, sBuffer, 128, IntPtr.Zero);
				}
			}
		}
    }
}
