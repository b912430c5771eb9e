/*
 * Provides a value-type stepper that swings a float back and forth between two bounds.
 */
namespace ArcadEngine.Core
{
	public static class Util
	{
		/// <summary>
		/// Usage: var next = bouncer.Next();
		/// </summary>
		public struct Bouncer
		{
			private float min;
			private float max;
			private float step;
			private float current;
			private bool growing;

			public Bouncer(float min, float max, float step, float start)
			{
				this.min = min;
				this.max = max;
				this.step = step;
				current = start;
				growing = true;
			}

			/// <summary>
			/// The direction flips only after a bound is passed, so values overshoot: min 0, max
			/// 10, step 4 and start 0 give 4, 8, 12, 8, 4, 0, -4, 0.
			/// </summary>
			public float Next()
			{
				if (growing)
				{
					current += step;
					if (current > max)
					{
						growing = false;
					}
				}
				else
				{
					current -= step;
					if (current < min)
					{
						growing = true;
					}
				}
				return current;
			}
		}
	}
}
