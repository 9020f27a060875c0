/*
 * Exposes a Dalvorix region's exported values as depman definitions keyed "value <name>".
 * process_exports picks each value by ordinal, marks matrices immutable, stores it in the shared
 * result table and mirrors _result under %result. lookup reads one value back from the
 * environment, and GetDefs lists the same keys that process_exports writes.
 */
using System;
using System.Collections;
using System.Reflection;
using depman;

namespace Engine
{
  public class DalvorixEval : depman.Action
    {
        private object lookup(string name, depman.Environment env)
        {
          // The doc_ prefix is dropped, so doc_x and x both resolve to "value x"; a missing entry
          // yields null.
          if(name.StartsWith("doc_"))
            name = name.Substring(4);
          name = "value " + name;
          IDictionary di = env.Lookup(name);
          if(null != di)
            return di[name];
          return null;
        }

        private IDictionary process_exports(Dalvorix.IRegion.Symbol[] exports,
                                            Object[] values)
        {
          int j = exports.Length;
          for(int i = 0; i < j; ++i)
            {
              string name = "value " + exports[i].name;
              // Values are indexed by ordinal rather than loop position, so the array must cover
              // the highest export ordinal.
              Object value = values[exports[i].ordinal];
              fix_matrix(value);
              m_result[name] = value;
              if(name.Equals("value _result"))
                m_result["%result"] = value;
            }
          return m_result;
        }

        public unsafe DalvorixEval(Dalvorix.IRegion reg, Hex.Module *module, RedefMap *redefs,
                              Hashtable result)
        {
          m_reg = reg;
          m_result = result;
          unsafe {
            m_module = module;
          }
          m_redefs = redefs;
        }

      public virtual ICollection GetDefs()
        {
          ArrayList defs = new ArrayList();
          Dalvorix.IRegion.Symbol[] symbols = m_reg.GetExports();
          for(int i = 0; i < symbols.Length; ++i) {
            defs.Add("value " + symbols[i].name);
          }
          return defs;
        }

      public virtual bool IsUndefine()
        {
          return false;
        }

      public virtual void Release()
      {
      }

      public static object ResetFpu(object dummy)
        {
          unsafe {
            Module1.wp();
            return null;
          }
        }

        private static Type symbolic_matrix_type()
        {
          // The type is cached once found; while neither name resolves, every call searches again.
          if(null == s_mat) {
            s_mat = Reflection.FindType("EfiSymbolicsParser.SMat");
            if(null == s_mat)
              s_mat = Reflection.FindType("McdEfi.SMat");
          }
          return s_mat;
        }

        private static void fix_matrix(object v)
        {
          Mcd.MatVal m = v as Mcd.MatVal;
          if(null != m) {
            m.Immutable = true;
            return;
          }
          if(null != v) {
            Type v_t = v.GetType();
            // Each public field of a symbolic matrix is fixed recursively, so MatVal values nested
            // inside also become immutable. Values of other types are left untouched.
            if(v_t == symbolic_matrix_type()) {
              FieldInfo[] fis = v_t.GetFields();
              for(int i = 0; i < fis.Length; ++i) {
                fix_matrix(fis[i].GetValue(v));
              }
            }
          }
        }

      private Dalvorix.IRegion m_reg;
      private Hashtable m_result;
      private unsafe Hex.Module *m_module;
      private unsafe RedefMap *m_redefs;
      private static Type s_mat;
    }
}
