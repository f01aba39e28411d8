using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using ZenriNex;
using AppSharp.XAML;

namespace ControlLib
{
	/// <summary>
	/// Summary description for MemOptimizer.
	/// </summary>
	[Serializable]
	public class MemOptimizer : System.Windows.Forms.UserControl, ICeliumClient, IRestartable, ISupportsUserSettings
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		[RestartOnChange] public bool EnableOptimization;
		IQueryEngineHost host;
		private System.Threading.Timer timer;
		private bool enableOptimization = true;
		MemOptimizerUserSettings US = new MemOptimizerUserSettings();

		public MemOptimizer()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (timer != null)
					timer.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion


		#region ICeliumClient Members

		public void OnLoadComplete(IQueryEngineHost ws)
		{
			host = ws;
			RestartOnPropertyChange(null);
		}

		#endregion

		

		/// <summary>
		/// The signature fits a System.Threading.Timer callback, which runs on a thread-pool
		/// thread.
		/// </summary>
		private void Tick(Object state)
		{
			Type t = this.GetType(); 
			// Locking on the runtime type serialises ticks across every instance of this class.
			System.Threading.Monitor.Enter(t);
	 
			try	{	
			// Shrinking the maximum working set to the minimum makes Windows trim the process's
			// resident memory. Any failure is ignored.
			System.Diagnostics.Process.GetCurrentProcess().MaxWorkingSet = System.Diagnostics.Process.GetCurrentProcess().MinWorkingSet;}
			catch(System.Exception) {}
			finally
			{
				System.Threading.Monitor.Exit(t);	
			}


		}

		#region IRestartable Members

		/// <summary>
		/// Trims the working set once a minute while EnableOptimization is set and the user
		/// settings do not ask for normal memory use; otherwise the timer is stopped.
		/// </summary>
		public void RestartOnPropertyChange(object tag)
		{
			if(timer != null)
			{
				timer.Dispose();
				timer = null;
			}
			if(EnableOptimization && enableOptimization)
				timer = new System.Threading.Timer(new TimerCallback(Tick), null, 60000, 60000);
		}

		#endregion

		#region ISupportsUserSettings Members

		public Type UserSettingsType
		{
			get
			{
				return typeof(MemOptimizerUserSettings);
			}
		}

		[PropertyNonSerialized]
		public object UserSettings
		{
			get
			{
				return US;
			}
			set
			{
				// Anything that is not a MemOptimizerUserSettings, null included, is replaced by
				// defaults.
				US = value as MemOptimizerUserSettings;
				if(US == null)
					US = new MemOptimizerUserSettings();
				// enableOptimization is only ever switched off here, never back on.
				if(US.ForceNormalMemoryUsage)
					enableOptimization = false;
				RestartOnPropertyChange(null);
			}
		}

		#endregion


	}

	[Serializable]
	public class MemOptimizerUserSettings
	{
		public bool ForceNormalMemoryUsage;
	}
}
