/*
 * Defines two message classes for the PBBase serialization layer. Each describes itself through a
 * static GetPBMsgInfo, which builds a CPBMessageInfo on the first call and returns that same
 * cached instance on every later call. The descriptor records a package name, a message name and
 * the CLR type to create. It then gets one CPBFieldInfo per field in tag order and is closed with
 * AddFldInfoFinished. While building, M2C_GENE_UPDATE's descriptor calls Gene.GetPBMsgInfo and
 * GeneUnit.GetPBMsgInfo. Instances only hold field values behind plain get/set properties.
 */
using System; using System.Collections; using System.Collections.Generic; using System.Reflection; using System.Runtime.CompilerServices; using PBBase; 
#pragma warning disable 1591, 0612, 3021
namespace PackGene {
  public class M2C_GENE_ADD_TIMES : IPBData {
    /// <summary>
    /// Shared by all instances; null until the first GetPBMsgInfo call, then holds the one
    /// descriptor returned by every later call.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public M2C_GENE_ADD_TIMES() { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo() {
      // The descriptor is built once and reused, so repeated calls return the same object rather
      // than a new one.
      if (gs_PBMsgInfo == null) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96302);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(98990);
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_ADD_TIMES);
        // No AddFldInfo call comes before this, so the descriptor is finished with zero fields and
        // this message carries no field data.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }

  public class M2C_GENE_UPDATE : IPBData {
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Repeated fields are stored as list references; an unset one stays null, and its getter
    /// returns null rather than an empty list.
    /// </summary>
    private List<int> _remove_genes;
    private List<Gene> _add_genes;
    private List<Gene> _update_genes;
    /// <summary>
    /// Scalars are nullable so that a value never set can be told apart from zero; the public int
    /// properties unwrap them with .Value.
    /// </summary>
    private int? _capacity;
    private int? _max_capacity;
    private List<GeneUnit> _dna;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public M2C_GENE_UPDATE() { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo() {
      if (gs_PBMsgInfo == null) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96302);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99030);
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_UPDATE);
        // Tags 1 to 6 are added in ascending order and match the backing fields above; each list
        // field passes true, true for its first two flags, while the int fields pass false, false.
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99064), true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        // Tags 2 and 3 share Gene's descriptor and both map to List<Gene>; message-typed fields
        // pass a nested descriptor, whereas the int list at tag 1 passes null.
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99092), true, true, Gene.GetPBMsgInfo(), typeof(List<Gene>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99114), true, true, Gene.GetPBMsgInfo(), typeof(List<Gene>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96672), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96758), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96692), true, true, GeneUnit.GetPBMsgInfo(), typeof(List<GeneUnit>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    #region Get/Set Field Methods
    public List<int> remove_genes {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _remove_genes; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _remove_genes = value; }
    }
    public List<Gene> add_genes {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _add_genes; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _add_genes = value; }
    }
    public List<Gene> update_genes {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _update_genes; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _update_genes = value; }
    }
    /// <summary>
    /// Reading capacity before it is set throws InvalidOperationException from .Value; e.g. a
    /// freshly constructed message throws, while after capacity = 5 the getter returns 5.
    /// </summary>
    public int capacity {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _capacity.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _capacity = value; }
    }
    public int max_capacity {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _max_capacity.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _max_capacity = value; }
    }
    /// <summary>
    /// The setter stores the caller's list reference, so later changes to that list are seen
    /// through this property.
    /// </summary>
    public List<GeneUnit> dna {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _dna; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _dna = value; }
    }
    #endregion
  }

}
