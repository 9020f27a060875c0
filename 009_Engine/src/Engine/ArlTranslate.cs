/*
 * Wraps one source string as a depman action backed by native interpreter, module and
 * module-environment pointers plus an emit ModuleBuilder. GetDefs and IsUndefine report stored
 * state, and Release hands back the native module only when one is held. chain_error rewraps the
 * first error of a failed result as a bad_variable AppException that carries a caller-supplied
 * pointer.
 */
using System;
using System.Collections;
using Dalvorix.Run;
using depman;

namespace Engine
{
  public class ArlTranslate : depman.Action
    {
      private unsafe static IDictionary chain_error(IDictionary src, void* arg)
        {
          // This assumes %errors is present and non-empty; if its first entry is not an Exception,
          // the inner exception becomes null.
          Exception src_ex = (src["%errors"] as IList)[0] as Exception;
          AppException src_app_ex =
            new AppException("bad_variable", src_ex, 0u, arg);
          IDictionary dst = new System.Collections.Specialized.ListDictionary();
          IList errors = new ArrayList(1);
          errors.Add(src_app_ex);
          dst.Add("%errors", errors);
          return dst;
        }

        public virtual ICollection GetDefs()
        {
          return m_defs;
        }

        public virtual bool IsUndefine()
        {
          return m_is_undefine;
        }

        public virtual void Release()
        {
          unsafe {
            if(null != m_module)
              Module1.vq((Attachment*)m_module);
          }
        }

        public override string ToString()
        {
          return "ArlTranslate: " + m_source;
        }

        private string m_source;
        private unsafe Hex.Interpreter *m_translator;
        private unsafe Hex.Module *m_module;
        private System.Reflection.Emit.ModuleBuilder m_builder;
        private unsafe ModuleEnv *m_moduleenv;
        private ArrayList m_defs;
        private bool m_is_undefine;
    }
}
