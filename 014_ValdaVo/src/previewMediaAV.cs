using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;


namespace ValdaVo
{
	public class previewMediaAV : System.Windows.Forms.Form
	{
		private const int timerInterval = 1000;
		private const string wavExtension = ".wav";
		private const int mciVolumeMax = 1000;
		private const int maxVolValue = 65600;

		#region private struct RECT

		private struct RECT
		{
			public int x, y, width, height;
		}

		#endregion

		[DllImport("winmm.dll", EntryPoint="mciSendString")]
		private static extern long mciSendString( string strCommand, 
			StringBuilder  strReturn, int iReturnLength, IntPtr hwndCallback);

		#region private file member variables
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.PictureBox videobox;
		private StringBuilder sBuffer =	new StringBuilder(128);
		private System.Windows.Forms.HScrollBar barProgress;
		private System.Windows.Forms.Panel controlPanel;
		private System.Windows.Forms.Label volumeLabel;
		private System.Windows.Forms.Button playButton;
		private System.Windows.Forms.Button pauseButton;
		private System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.Button exitButton;
		private System.Windows.Forms.TrackBar volumeBar;
		private string		sCommand;
		private int			seconds;
		private string		fileName;
		private bool		error = false;
		private string		errorMsg;
		private RECT		orgSize;
		private RECT		videoBoxSize;
		private float		aspectRatio;
		private int          titleBarOffset;
		private bool         m_Pause = false;
		private bool		isStopped = false;
		private bool		isWave = false;
		private bool        notSystemVolume;
		private string      errMsgString1 = string.Empty;
		private string      errMsgString2 = string.Empty;
		private string      previewMediaTitel = string.Empty;
		#endregion


		public previewMediaAV(Form parentForm)
		{
			this.InitializeComponent();

			// Load and set form icon
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScenEdit));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

			// Set videobox.Image to form icon bitmap
			videobox.Image = (System.Drawing.Image)this.Icon.ToBitmap();

			// Hook up SizeChanged EventHandler. We need this event handler to set the size and aspect ratio of the Mediabox
			this.SizeChanged += new EventHandler(this.previewMediaAV_SizeChanged);

			this.BackColor = parentForm.BackColor;

			// Hook up parent form OnDispose to this OnDispose
			parentForm.Disposed += new EventHandler(parentForm_Disposed);

			timer = new System.Windows.Forms.Timer();
			timer.Enabled =false;
			timer.Interval = timerInterval;
			timer.Tick += new EventHandler(this.timer_Tick);

			orgSize = new RECT();
			videoBoxSize = new RECT();

			videoBoxToRect();

			// Get the current size so we can set the minimum size to our defaults
			this.MinimumSize = this.Size;

			// Height taken by the title bar and borders, kept so that sizeHasChanged can give the
			// video box exactly the space left above the control panel.
			this.titleBarOffset = this.Height - this.videoBoxSize.height - this.controlPanel.Height;

			// Set defaults for volume slider
			this.volumeBar.Maximum = maxVolValue;
			this.volumeBar.TickFrequency = 6560;

			// Set active control to pause button
			this.pauseButton.Select();

			TranslateGUIstrings();
		}

		///<summary>
		///Sets the filename and starts playing.
		///</summary>
		public void setFileToPlay(string fileName)
		{
			// The previous clip has to be stopped and closed before the alias MediaFile can be
			// reused for the new file.
			this.Stop(); //In case another song is playing

			sCommand = "close MediaFile";
			mciSendString(sCommand, null, 0, IntPtr.Zero); 
			
			// set size to min
			Size = this.MinimumSize;


			// Get the file extension
			FileInfo f = new FileInfo(fileName);
			this.Text = f.Name;
			
			// File is a wav - hide the progress bar
			if (f.Extension == wavExtension) this.isWave = true;
			else this.isWave = false;

			if (this.isWave)
			{
				this.barProgress.Enabled = false;
				this.barProgress.Visible = false;
			}
			else
			{
				this.volumeBar.Enabled = true;
				this.barProgress.Enabled = true;
				this.barProgress.Visible = true;
			}

			//clean up error handling
			error = false;
			errorMsg = string.Empty;
			
			//Set the filename to this filename
			this.fileName = fileName;
			
			//Open the file
			Open(fileName);

			//Reset the position bar
			barProgress.Value = 0; 

			//Set the max sound length
			int t = Duration();
			barProgress.Maximum = t;

			// Set the scrollbar properties
			barProgress.SmallChange =  System.Convert.ToInt32(barProgress.Maximum / 100);
			barProgress.LargeChange = System.Convert.ToInt32(barProgress.Maximum  / 10);

			this.BringToFront();

			setVolume();

			Play();
		}


		#region dispose

		protected override void Dispose(bool disposing)
		{
			Stop();
			sCommand = "close MediaFile";
			mciSendString(sCommand, null, 0, IntPtr.Zero);
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void parentForm_Disposed(object sender, EventArgs e)
		{
			// The preview lives only as long as its parent form, so playback stops when the parent
			// is disposed.
			this.Stop();
			base.Dispose();
		}

		#endregion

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
			this.barProgress.Scroll += new ScrollEventHandler(this.progressBar_Changed);
			// 
			// controlPanel
			// 
			this.controlPanel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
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
			this.volumeLabel.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F);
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
			this.exitButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F);
			this.exitButton.Location = new System.Drawing.Point(324, 48);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(60, 30);
			this.exitButton.TabIndex = 10;
			this.exitButton.Text = "Exit";
			this.exitButton.Click += new EventHandler(this.exitButton_Click);
			// 
			// stopButton
			// 
			this.stopButton.BackColor = System.Drawing.SystemColors.Control;
			this.stopButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F);
			this.stopButton.Location = new System.Drawing.Point(144, 48);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(60, 30);
			this.stopButton.TabIndex = 9;
			this.stopButton.Text = "Stop";
			this.stopButton.Click += new EventHandler(this.stopButton_Click);
			// 
			// pauseButton
			// 
			this.pauseButton.BackColor = System.Drawing.SystemColors.Control;
			this.pauseButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F);
			this.pauseButton.Location = new System.Drawing.Point(80, 48);
			this.pauseButton.Name = "pauseButton";
			this.pauseButton.Size = new System.Drawing.Size(60, 30);
			this.pauseButton.TabIndex = 8;
			this.pauseButton.Text = "Pause";
			this.pauseButton.Click += new EventHandler(this.pauseButton_Click);
			// 
			// playButton
			// 
			this.playButton.BackColor = System.Drawing.SystemColors.Control;
			this.playButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F);
			this.playButton.Location = new System.Drawing.Point(16, 48);
			this.playButton.Name = "playButton";
			this.playButton.Size = new System.Drawing.Size(60, 30);
			this.playButton.TabIndex = 7;
			this.playButton.Text = "Play";
			this.playButton.Click += new EventHandler(this.playButton_Click);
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
			this.volumeBar.ValueChanged += new EventHandler(this.volume_Changed);
			// 
			// previewMediaAV
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
			this.ClientSize = new System.Drawing.Size(424, 462);
			this.Controls.Add(this.controlPanel);
			this.Controls.Add(this.videobox);
			this.Font = new System.Drawing.Font("MS Reference Sans Serif", 8.25F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "previewMediaAV";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "previewMedia";
			this.TopMost = true;
			this.Move += new EventHandler(this.previewMediaAV_Move);
			this.controlPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.volumeBar)).EndInit();
			this.ResumeLayout(false);

		}
		#region methods

		private void changeVolumeSource()
		{
			// Something is wrong with the user's AudioMixer. Change it to MCI instead
			notSystemVolume = true;
			// The slider range must switch to the MCI scale here, because the system mixer scale
			// of 65600 would exceed what the Volume setter accepts.
			volumeBar.Maximum = mciVolumeMax;

			// Set the volumebar defaults
			volumeBar.TickFrequency =  System.Convert.ToInt32(mciVolumeMax / 10);
			volumeBar.SmallChange =  System.Convert.ToInt32(mciVolumeMax / 100);
			volumeBar.LargeChange = System.Convert.ToInt32(mciVolumeMax / 10);
		}


		private void setVolume()
		{
			// Once the system mixer has failed, the slider follows the MCI volume instead, on the
			// 0 to 1000 scale set by changeVolumeSource.
			if (notSystemVolume) volumeBar.Value = this.Volume;
			else
			{
				// Try to access system volume
				try
				{
					volumeBar.Value =  AudioMixerHelper.GetVolume();
				}
				catch
				{
					// Something is wrong with the user's AudioMixer. Change it to MCI instead
					changeVolumeSource();
				}
			}
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{

			// Update trackbar with elapsed time
			if (error)
			{
				// Show Error messages
				error = false;
				// The error text is collected by saveErrorMsg during Open and Duration and shown
				// here, so the message box appears after the window has come up.
				notifyError();
				// Stop timer
				timer.Enabled = false;
			}
				// If song is finished (or something else happends to the media device -> stop) reset
			else if (Status() ==  "stopped") Stop();

				// Only do these to on normal source not .wav 
			else if (!this.isWave)
			{
				// Set slider to current position
				try { barProgress.Value = Position; } catch { 
					// Position can run past the maximum from Duration; the maximum is raised first
					// because assigning a Value above Maximum throws.
					barProgress.Maximum = Position;
					barProgress.Value = Position;
				}
			}
			// Keep checking with controlbar settings
			setVolume();  
		}

		///<summary>Stop songs from playing. Goto 0 time and set timer to false</summary>
		private void Stop ()
		{
			// Setting Position sends "play from 0", so the clip is rewound with a play command and
			// then halted by the stop that follows.
			Position = 0; //Reset player
			sCommand = "stop MediaFile";
			mciSendString(sCommand, null, 0, IntPtr.Zero); 
			isStopped = true;
			timer.Enabled = false;
			barProgress.Value = barProgress.Minimum;

			this.pauseButton.Enabled = false;
			this.playButton.Enabled = true;
		}

		private bool Pause
		{
			get { return m_Pause;
			}
			set 
			{ m_Pause = value;
			  bool timeractive=false;
			if (m_Pause) 
			{
				sCommand = "pause MediaFile";
				timeractive = false;
			}
			 else 
			{
				sCommand = "resume MediaFile";
				timeractive = true;
			}
				mciSendString(sCommand, null, 0, IntPtr.Zero);
				timer.Enabled = timeractive;
			}
		}

		private void Open(string sFileName)
		{
			if (Status() == "playing") Close();

			try 
			{
				long l;
				
				// Open depending on the filetype
				if (isWave)  sCommand = "open \""+ sFileName +"\" alias MediaFile";
				else  sCommand = "open \"" + sFileName + "\" alias MediaFile type mpegvideo style child parent " + this.videobox.Handle.ToInt32();

				// The return code is assigned but never examined; a file MCI cannot open is
				// detected later, when Duration finds no length and records an error that the next
				// timer tick shows.
				l = mciSendString(sCommand, null, 0, IntPtr.Zero);
	
				// retrieve original size
				sCommand = "where MediaFile destination";
				mciSendString(sCommand, sBuffer, 128, IntPtr.Zero);

				if (sBuffer.Length > 0) setOrgSizeRect(sBuffer.ToString());
				fitMediaInScreenWithNativeAspectRatio();
			}
			catch ( Exception ex) 
			{
				saveErrorMsg(this.errMsgString2 + "\r\n\r\n" + sFileName + "\r\n\r\nError:" + ex.Message);
			}
		}

		private void setOrgSizeRect(string data)
		{
			char[] sep = new char[] {' '};
			string[] arr;
			arr = data.Split(sep, 4);

			orgSize.x = System.Convert.ToInt32(arr[0]);
			orgSize.y = System.Convert.ToInt32(arr[1]);
			orgSize.width = System.Convert.ToInt32(arr[2]);
			orgSize.height = System.Convert.ToInt32(arr[3]);
			// Stored as height over width, so a 320 by 240 clip gives 0.75 and a 400 pixel wide
			// box needs 300 pixels of height.
			aspectRatio = (float)orgSize.height / (float)orgSize.width;
		}

		private void Play()
		{
			//Replay and stop any other songs playing
			sCommand = "play MediaFile";
			mciSendString(sCommand, null, 0, IntPtr.Zero);

			m_Pause = false;
			isStopped = false;
			//start the timer
			timer.Enabled = true;

			// Enable the pause button and disable the play button
			this.pauseButton.Enabled = true;
			this.playButton.Enabled = false;
		}

		private void FullScreen()
		{
			sCommand = "play MediaFile FullScreen";
			mciSendString(sCommand, null, 0, IntPtr.Zero);
		}

		private int Position
		{
			get
			{
				//returns the position in the playback counted in seconds
				sCommand = "status MediaFile position";
				mciSendString(sCommand, sBuffer,  sBuffer.Capacity, IntPtr.Zero);
				try
				{ 
					seconds = int.Parse(sBuffer.ToString());
				}
				catch
				{
					seconds= 0;
				}		
				return seconds;
			}
			set 
			{
				seconds = value;
				sCommand = "play MediaFile from " + seconds.ToString();
				mciSendString(sCommand, null, 0, IntPtr.Zero);
			}
		}

		///<summary>Calculates the total length of songs. Returns value in milliseconds, 0 for wav files</summary>
		public int Duration()
		{
			int dur = 0;

			if (isWave) 
			{
				return 0;
			}
			else
			{
				// Set to millisecond
				sCommand = "set MediaFile time format ms";
				mciSendString(sCommand, sBuffer, 128, IntPtr.Zero);
				sCommand = "status MediaFile length";
				mciSendString(sCommand,sBuffer, 128, IntPtr.Zero);
				try 
				{
					// The length is read in milliseconds because of the time format set just
					// above, and it becomes the maximum of the progress bar.
					if (sBuffer.Length > 0) { dur = Convert.ToInt32(sBuffer.ToString()); }
					else saveErrorMsg(errMsgString1 + "\r\n\r\n" + fileName + "");
				}
				catch
				{
					saveErrorMsg(errMsgString1 + "\r\n\r\n" + fileName + "");
				}
				return dur;
			}


		}

		private void fitMediaInScreenWithNativeAspectRatio()
		{
			// The size is only known when "where MediaFile destination" returned text; until then
			// both values are zero and the MCI window is left as it is.
			if (orgSize.width + orgSize.height > 0) 
			{
				int x, y;
			
				// Get the videobox size and calculate the aspectratio
				videoBoxToRect();	
				int ww = videoBoxSize.width;
				// Fit to the full width first; only when that is too tall is the fit redone from
				// the height and the picture centred horizontally.
				int hh = Convert.ToInt32(ww * aspectRatio);

				// Update window to reflect the new size
				if (hh > videoBoxSize.height) 
				{
					hh = videoBoxSize.height;
					// Example: a 432 by 352 box and a ratio of 0.75 give 324 of height at full
					// width, which fits, so x is 0 and y is (352 - 324) / 2 = 14.
					ww = Convert.ToInt32(hh / aspectRatio);
					x =  (videoBoxSize.width - ww) / 2;
				}
				else x = 0;

				  
				// Center vertically
				y = (videoBoxSize.height  - hh) / 2; 

				// Set player size
				sCommand = "put MediaFile window at " + x + " " + y + " " + ww + " " + hh;
				mciSendString(sCommand, null, 0, IntPtr.Zero);
			}
		}

		/// <summary>Retrieve and save a RECT from the videobox</summary>
		private void videoBoxToRect()
		{
			videoBoxSize.x = videobox.Location.X;
			videoBoxSize.y = videobox.Location.Y;
			videoBoxSize.width =  videobox.Size.Width;
			videoBoxSize.height = videobox.Size.Height;

		}

		/// <summary>Videobox and the menu (visible PictureBox) becomes the same size as the window</summary>
		private void sizeHasChanged()
		{
			
			// Update the Videobox to the same size as the window
			videobox.Width = this.Width;
			videobox.Height = this.Height - controlPanel.Height - titleBarOffset;
		
			// Set new Aspect ratio 
			fitMediaInScreenWithNativeAspectRatio();

			// Make sure controlbar is in the center
			System.Drawing.Point p = new Point((this.Width - controlPanel.Width) / 2,controlPanel.Location.Y);
			controlPanel.Location = p;
		}
		#endregion

		#region event handlers

		private void previewMediaAV_SizeChanged(object sender, System.EventArgs e)
		{
			sizeHasChanged();
			// A resize can change the button state, so it is made to match what MCI reports as
			// playing.
			if (Status() == "playing") 
			{
				this.pauseButton.Enabled = true;
				this.playButton.Enabled = false;
			}
			
		}

		private void setAutoSize()
		{
			sCommand = "put MediaFile window at 0 0 " + videoBoxSize.width + " " + videoBoxSize.height;
			mciSendString(sCommand, null, 0, IntPtr.Zero);
		}

		private int Volume
		{
			get
			{
				//returns the volume set for the wav player
				//if status is an empty string return 0.

				if (this.Status() != "") 			{
					mciSendString("status MediaFile volume", sBuffer,  sBuffer.Capacity, IntPtr.Zero);
					// An empty reply for a wav file is taken as full volume, so the slider starts
					// at its top position.
					if (sBuffer.Length > 0) return int.Parse(sBuffer.ToString());
					else if (isWave) return this.volumeBar.Maximum; // Set mci player to top volume if wav
					else return 0;
				}
				else 
				{
					return 0;
				}
			}
			set
			{
				//can be in the range 0 (silence) to 1000 (loud)
				if (value <= mciVolumeMax)
					mciSendString("setaudio MediaFile volume to " + value.ToString(), null, 0, IntPtr.Zero);
			}
		}
        
		///<summary>
		///returns the status of the player
		///stopped or playing or an empty string
		///</summary>
		public string Status()
		{
			// The reply is empty when no file is open under the alias, which the Volume getter
			// relies on.
			mciSendString("status MediaFile mode", sBuffer, sBuffer.Capacity, IntPtr.Zero);
			return sBuffer.ToString();

		}

		private void exitButton_Click(object sender, System.EventArgs e)
		{
			timer.Enabled = false;
			Stop();
			Dispose();
		}

		private void stopButton_Click(object sender, System.EventArgs e)
		{			
			barProgress.Value = barProgress.Minimum; // returns track position to the starting position
			Stop();
		}

		private void pauseButton_Click(object sender, System.EventArgs e)
		{
			Pause = true;
			this.pauseButton.Enabled = false;
			this.playButton.Select();
			this.playButton.Enabled = true;
		}

		private void playButton_Click(object sender, System.EventArgs e)
		{
			this.pauseButton.Select();

			Play();
		}

		private void volume_Changed(object sender, System.EventArgs e)
		{
			if (notSystemVolume) this.Volume = volumeBar.Value; // Use MCI volumecontrol
			else
			{
				try
				{
				
					AudioMixerHelper.SetVolume(volumeBar.Value); // Try to use systemaudiovolume
				}
				catch 
				{
					try
					{
						changeVolumeSource(); // Something is wrong with AudioMix - go back to MCI
						this.Volume = volumeBar.Value;
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, "Error: " + ex.Message, "Error");
					}

				}
			}
			
		}
		#endregion

		#region sub-methods

		private void notifyError()
		{
			MessageBox.Show(this, errorMsg, this.previewMediaTitel, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void saveErrorMsg(string message)
		{
			error = true;
			// Messages add up until notifyError shows them, and setFileToPlay clears them for each
			// new file.
			errorMsg = errorMsg + "\r\n" + message + "\r\n"; ;
		}

		#endregion

		private void progressBar_Changed(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			bool mustContinue = false;
			if (Status() == "playing") mustContinue	= true;
			// Seeking issues "play from", so playback always restarts; it is paused again
			// afterwards when it was not playing before the seek.
			Position = barProgress.Value;
			if (!mustContinue) Pause = true;
		}

		/// <summary>
		/// Translate all GUI strings in designer with correct language resx file
		/// </summary>
		private void TranslateGUIstrings()
		{
			this.exitButton.Text = Params.resTranslate("exit");
			this.playButton.Text = Params.resTranslate("play");
			this.pauseButton.Text = Params.resTranslate("pause");
			this.stopButton.Text = Params.resTranslate("stop");
			this.volumeLabel.Text = Params.resTranslate("volume");
			this.previewMediaTitel = Params.resTranslate("previewMedia");
			this.errMsgString1 = Params.resTranslate("mediaCanNotPreview");
			this.errMsgString2 = Params.resTranslate("previewErrorOpeningMci");
		}

		private void previewMediaAV_Move(object sender, EventArgs e)
		{
			// Keep pic on movie after a form move
			if ((Pause || this.isStopped) && !this.isWave)
			{
				sCommand = "update MediaFile hdc " + videobox.Handle.ToInt32();
				mciSendString(sCommand, sBuffer, 128, IntPtr.Zero);
			}
		}
	}
}
