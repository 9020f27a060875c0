using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// (car list), also a place for setf.
	/// </summary>
	[Serializable]
	class CarExpr : Expression, Settable
	{
		protected Expression m_list;

		public CarExpr(Analyzer i, Env e, Engine.PCons args)
		{
			m_list = i.analyze(args == null ? null : args.hd, e);
		}

		public virtual object execute(Env e)
		{
			Engine.PCons l = (Engine.PCons)m_list.execute(e);
			// (car nil) gives nil, but a value that is not a list throws InvalidCastException.
			return l == null ? null : l.hd;
		}

		public virtual object set(object value, Env e)
		{
			// Unlike execute, a nil list throws NullReferenceException here; setf gets the stored
			// value back.
			return ((Engine.PCons)m_list.execute(e)).hd = value;
		}
	}

	/// <summary>
	/// (cdr list), also a place for setf.
	/// </summary>
	[Serializable]
	class CdrExpr : CarExpr
	{
		public CdrExpr(Analyzer i, Env e, Engine.PCons args)
			: base(i, e, args) {
		}

		public override object execute(Env e)
		{
			Engine.PCons l = (Engine.PCons)m_list.execute(e);
			return l == null ? null : l.tl;
		}

		public override object set(object value, Env e)
		{
			// The value must be a list or nil; anything else throws InvalidCastException.
			return ((Engine.PCons)m_list.execute(e)).tl = (Engine.PCons)value;
		}
	}
}
