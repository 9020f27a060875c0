/*
 * Evaluates an optimization problem's constraints and objective over raw double arrays and keeps
 * per-problem state: variable and constraint counts, sense and MIP byte buffers, and min-error
 * mode settings. eval_constraints_using_mats fills lhs with residuals and returns the objective,
 * and fix_lhs_for_minerr_mode can then zero the residuals whose constraints already hold.
 */
using Dalvorix;
using System;
using std;

partial class CEvaluator
{
    /// <summary>
    /// Zeroes the residuals of satisfied constraints: for sense 'L' a residual of -3 becomes 0
    /// while 2 stays, 'G' zeroes positive residuals, and other senses are left untouched.
    /// </summary>
    unsafe void fix_lhs_for_minerr_mode(double* lhs)
    {
        for (int i = 0; i < m_num_constraints; ++i)
        {
            if (m_senses[i] == 'L' && lhs[i] < 0)
                lhs[i] = 0;
            if (m_senses[i] == 'G' && lhs[i] > 0)
                lhs[i] = 0;
        }
   }

    public void set_minerr_mode(bool b)
    {
        m_minerr_mode = b;
    }

    public void reset_minerr()
    {
        m_min_error = -1.0;
    }

    public unsafe byte* get_senses()
    {
        return m_senses;
    }
    
    public unsafe byte* get_mipdata()
    {
        return m_mipdata;
    }

    public bool get_minerr_mode()
    {
        return m_minerr_mode;
    }
    
    public bool using_complex()
    {
        return m_use_complex;
    }

    public bool is_max()
    {
        return m_is_max;
    }

    public bool is_minmax()
    {
        return m_obj_func != null;
    }

    public int num_vars()
    {
        return m_num_vars;
    }
    
    public int num_constraints()
    {
        return m_num_constraints;
    }

    public unsafe double eval_objective(double *vars)
    {
        Object[] vals = unpack(vars, m_iguessShapes);
        return eval_objective(vals);
    }

    public bool has_objective()
    {
        return m_obj_func != null;
    }

    public unsafe double eval_constraints_using_mats(double *vars, double *lhs, double *rhs, double *matval, double *obj_coeff, double *qmatval)
    {
        double obj = 0.0;
        int i;
        double *p;

        // Starting each residual at -rhs makes lhs end as A·x - rhs.
        for(i = 0; i < m_num_constraints; ++i)
            lhs[i] = -rhs[i];
    
        // linear constraints
        for(int j=0; j < m_num_vars; ++j)
        {
            // matval is column-major: the entry for variable j and constraint i sits at
            // j*m_num_constraints+i, so with 2 constraints, variable 1 and constraint 0 is index
            // 2.
            for(i=0; i < m_num_constraints; ++i)
                lhs[i] += matval[j * m_num_constraints + i] * vars[j];
            obj += obj_coeff[j] * vars[j];
        }
    
        // quadratic objective
        for(i=0; i < m_num_vars; ++i)
        {
            p = qmatval + i * m_num_vars;
            for(int k=0; k < m_num_vars; ++k)
            {
                // Adds the full x'Qx with no one-half factor, reading Q row-major from qmatval.
                obj += vars[k] * vars[i] * p[k];
            }
        }
    
        return obj;
    }

    public unsafe Object[] unpack(double *vars)
    {
        return unpack(vars, m_iguessShapes);
    }
        
    public void ReleaseResources() 
    {
        // Suppressing first keeps the garbage collector from running Finalize again after this
        // direct call.
        GC.SuppressFinalize(this);
        Finalize();
    }

    // per-stc
    int m_num_vars, m_num_constraints;
    Run.Function m_obj_func;

    object[] m_iguessShapes;
    Object[] m_lhs;
    private unsafe byte *m_senses;
    private unsafe byte *m_mipdata;

    private bool m_minerr_mode;
    private bool m_use_complex;
    private bool m_is_max;
    public unsafe double *m_best_vals_for_minerr;
    public double m_min_error;
    public bool m_minerror_valid;
}
