/*
 * Holds two values of independent types, and both can still be reassigned through their setters
 * after construction.
 */
namespace KernelModel.Utils
{
	public class Pair<T1, T2>
	{
		private T1 _first;
		private T2 _second;

		public Pair(T1 first, T2 second)
		{
			First = first;
			Second = second;
		}

		public T1 First
		{
			get => _first;
			set => _first = value;
		}

		public T2 Second
		{
			get => _second;
			set => _second = value;
		}
	}
}
