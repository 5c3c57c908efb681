// Stand-in for the Unity engine (UnityEngine): Time, following the real clock; EngineLoop.Frame advances it.
using System.Diagnostics;

namespace UnityEngine {
	public static class Time {
		private const float MaximumDeltaTime = 0.3333333f;
		private static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		private static float s_LastFrame;
		private static float s_Time;
		private static float s_DeltaTime;
		private static int s_FrameCount;

		// Game time at the start of this frame.
		public static float time {
			get { return s_Time; }
		}

		public static float deltaTime {
			get { return s_DeltaTime; }
		}

		public static float realtimeSinceStartup {
			get { return (float)s_Clock.Elapsed.TotalSeconds; }
		}

		public static int frameCount {
			get { return s_FrameCount; }
		}

		internal static void BeginFrame() {
			float now = realtimeSinceStartup;
			float delta = now - s_LastFrame;
			s_LastFrame = now;
			if (delta > MaximumDeltaTime) {
				delta = MaximumDeltaTime;
			}
			s_DeltaTime = delta;
			s_Time += s_DeltaTime;
			s_FrameCount++;
		}
	}
}
