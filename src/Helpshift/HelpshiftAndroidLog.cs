namespace Helpshift
{
	//Mirrored logging class for Android
	public class HelpshiftAndroidLog
	{
		private static UnityEngine.AndroidJavaClass logger;
		private HelpshiftAndroidLog() {}
		
		/// <summary>
		/// The Java class is looked up on the first log call and reused afterwards.
		/// </summary>
		private static void initLogger() 
		{
			if (logger == null) {
				logger = new UnityEngine.AndroidJavaClass ("com.helpshift.Log");			
			}
		}
		
		/// Verbose log level.
		public static int v(string tag, string log) 
		{
			initLogger();
			// Returns the Java method's result; needs the Android player, since the call goes
			// through Java.
			return logger.CallStatic<int>("v", tag, log);
		}

		/// Debug log level.
		public static int d (string tag, string log) 
		{
			initLogger();
			return logger.CallStatic<int>("d", tag, log);
		}

		/// Information log level.
		public static int i (string tag, string log) 
		{
			initLogger();
			return logger.CallStatic<int>("i", tag, log);
		}

		/// Warning log level.
		public static int w (string tag, string log) 
		{
			initLogger();
			return logger.CallStatic<int>("w", tag, log);
		}

		/// Error log level.
		public static int e (string tag, string log) 
		{
			initLogger();
			return logger.CallStatic<int>("e", tag, log);
		}
	}
}
