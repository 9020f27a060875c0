/*
 * Acts as a remotable front end that holds one CoreFactory and a stack of ModuleBuilders. The
 * constructor defines a run-only dynamic assembly and module and pushes them. Every push or pop
 * hands the factory the builder now on top, so NewAction uses the current top builder. GetOption
 * answers a fixed set of option names.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Collections;
using Microsoft.Win32;
using depman;

namespace Engine
{
  public class MCCore12 : MarshalByRefObject
    {
      public MCCore12()
        {
          m_factory = new CoreFactory();
          m_builder_stack = new Stack();
          var aname = new AssemblyName();
          unsafe {
            aname.Name = string.Format("McdAssembly{0}", Module1.hn++);
          }
          AssemblyBuilder b = AppDomain.CurrentDomain.DefineDynamicAssembly
            (aname, AssemblyBuilderAccess.Run);
          ModuleBuilder c = b.DefineDynamicModule(aname.Name);
          PushBuilder(c);
        }

      public override Object InitializeLifetimeService()
      {
        // Returning null gives the remoted object an infinite lease, so it is not reclaimed while
        // idle.
        return null;
      }

      public depman.Action NewAction(String expr)
      {
        return m_factory.NewAction(expr);
      }

      public void Unload()
      {
        m_factory.Unload();
      }

      public Object GetOption(String option)
      {
        if(option.Equals("the_unit_system")) {
          return Mcd.RuntimeOptions.the_unit_system;
        } else if(option.Equals("live_regions")) {
          // live_regions is always reported as 1.0, and unknown option names return null.
          return 1.0;
        } else if(option.Equals("strict_comparisons")) {
          return Mcd.RuntimeOptions.strict_comparisons;
        } else if(option.Equals("strings_indexed_from_origin")) {
          return Mcd.RuntimeOptions.strings_indexed_from_origin;
        } else if(option.Equals("strict_singularity_checking")) {
          return Mcd.RuntimeOptions.strict_singularity_checking;
        } else {
          return null;
        }
      }

      public void PushBuilder(ModuleBuilder t)
      {
        m_factory.SetBuilder(t);
        m_builder_stack.Push(t);
      }

      public void PopBuilder()
      {
        // The constructor's builder sits at the bottom; popping it too empties the stack, and Peek
        // then throws.
        m_builder_stack.Pop();
        m_factory.SetBuilder(m_builder_stack.Peek() as ModuleBuilder);
      }


      private CoreFactory m_factory;
      private Stack m_builder_stack;
    }
}
