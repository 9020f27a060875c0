/*
 * Creates depman actions for expressions, and shares its builder, module environment and
 * translator pointer with each ArlTranslate it makes.
 */
using System;
using System.Reflection.Emit;
using Microsoft.Win32;
using depman;


namespace Engine
{
    public class CoreFactory : ActionFactory
    {
      public void SetBuilder(ModuleBuilder b) {
        m_builder = b;
      }

      public virtual depman.Action NewAction(Object o)
      {
        // The -PLACEHOLDER string gets a ConstAction that holds the object itself. Other input is
        // translated from its ToString text, using the builder that SetBuilder last stored.
        if(o != null && o.Equals("-PLACEHOLDER"))
          return new ConstAction(o);
        unsafe {
          return new ArlTranslate(m_translator,
                                  m_builder,
                                  m_moduleenv,
                                  o.ToString());
        }
      }

      public unsafe ModuleEnv *GetModuleEnv() {
        return m_moduleenv;
      }

      private unsafe Hex.Names *m_names;
      private ModuleBuilder m_builder;
      private unsafe ModuleEnv *m_moduleenv;
      private unsafe Hex.Interpreter *m_translator;
      private unsafe Hex.Interpreter *m_compiler;
    }
}
