/*
 * Treats a compiled Dalvorix region as a depman action that owns native source, module and
 * compiler state plus a GCHandle. PrepareDict turns the region's exports into dependency entries,
 * and Release frees the native pieces it holds before it frees the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Collections;
using System.Security.Cryptography;

using Dalvorix;
using Dalvorix.Run;
using depman;


namespace Engine
{
  public partial class DalvorixCompile : depman.Action
    {
        private static Hashtable PrepareDict(Dalvorix.IRegion src, depman.Environment env)
        {
          uint index;
          Dalvorix.IRegion.Symbol[] symbols = src.GetExports();
          uint symcount = (uint)symbols.Length;
          // Each symbol writes two keys, so a capacity of symcount*3 leaves headroom. For an
          // export x, "type x" maps to its type and "location x" maps to McdRegion.
          Hashtable deps = new Hashtable((int)symcount * 3);
          for(index = 0; index < symcount; ++index)
            {
              deps["type " + symbols[index].name] = symbols[index].type;
              deps["location " + symbols[index].name] = "McdRegion";
            }
          return deps;
        }

        public object Invoke()
        {
            return this.Invoke(null);
        }

        public virtual ICollection GetDefs()
        {
          return null;
        }

        public virtual bool IsUndefine()
        {
          return false;
        }

        public virtual void Release()
        {
          unsafe {
            if(null != m_source) {
              Module1.vp(m_source);
              Module1.delete(m_source);
            }
            if(null != m_module) {
              Module1.vq((Attachment*)m_module);
            }
          }
          // Free runs without a check, so Release should run once, on an instance whose handle was
          // allocated.
          m_handle.Free();
        }

        private unsafe std.w *m_source;
        private unsafe Hex.Module *m_module;
        private unsafe ModuleData *m_moduledata;
        private unsafe RedefMap *m_redefs;
        private unsafe Hex.Environment *m_modenv;
        private unsafe Hex.Interpreter *m_compiler;
        private System.Runtime.InteropServices.GCHandle m_handle;
    }
}
