using System;
using System.Collections;
using System.IO;

namespace Engine
{
	/// <summary>
	/// A TextReader whose characters can be pushed back to be read again.
	/// </summary>
	public class PushbackReader
	{
		private TextReader m_reader;
		private Stack m_pushed = new Stack();

		public PushbackReader(TextReader t)
		{
			m_reader = t;
		}

		public int Read()
		{
			return m_pushed.Count > 0 ? (int)m_pushed.Pop() : m_reader.Read();
		}

		public int Peek()
		{
			return m_pushed.Count > 0 ? (int)m_pushed.Peek() : m_reader.Peek();
		}

		public void Unread(int ch)
		{
			m_pushed.Push(ch);
		}
	}
}
