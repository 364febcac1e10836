/*
 * Holds one clock-seeded Random, shared by all callers through InnerObject and Next.
 */
using System;

namespace PandoraBox
{
	public static class Rnd
	{
		private static Random _rnd;

		static Rnd()
		{
			_rnd = new Random( (int)( DateTime.Now.Ticks % int.MaxValue ) );
		}

		public static Random InnerObject
		{
			get { return _rnd; }
		}

		public static int Next(int min, int max)
		{
			if (min == max)
				return min;

			if (min > max + 1)
				return _rnd.Next(max + 1, min);

			// Max is inclusive: Next(1, 3) calls _rnd.Next(1, 4), which returns 1, 2 or 3.
			return _rnd.Next(min, max + 1);
		}

	}
}
