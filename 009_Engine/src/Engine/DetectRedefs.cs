/*
 * Runs redefinition detection against the environment, records the outcome in a shared result
 * dictionary and returns that dictionary wrapped in an ActionResult.
 */
using System;
using System.Collections;
using depman;

namespace Engine
{
  public partial class DetectRedefs : depman.Action
    {
      public unsafe DetectRedefs(Dalvorix.IRegion src, RedefMap *redefs, IDictionary result)
        {
          m_region = src;
          m_redefs = redefs;
          m_result = result;
        }

      public virtual ActionResult Invoke(depman.Environment env)
      {
        ICollection redefs = _DetectRedefs(env);
        // A null result removes any %redefs entry, so the dictionary never carries redefinitions
        // from an earlier invocation.
        if(null != redefs)
          m_result["%redefs"] = redefs;
        else
          m_result.Remove("%redefs");
        ActionResult result = new ActionResult(m_result);
        return result;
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
      }

      private Dalvorix.IRegion m_region;
      private unsafe RedefMap *m_redefs;
      private IDictionary m_result;
    }
}
