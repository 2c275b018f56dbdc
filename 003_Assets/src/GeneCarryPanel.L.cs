// The text keys GeneCarryPanel shows through Lang.GetString; each key is its own name.
partial class GeneCarryPanel
{
	static class L
	{
		public const string GENE_ITEM_UNLOCK = "GENE_ITEM_UNLOCK";
		public const string GENE_DIAMONE_CURE = "GENE_DIAMONE_CURE";
		public const string GENE_SLIVER_CURE = "GENE_SLIVER_CURE";
		public const string GENE_XIEAI = "GENE_XIEAI";
	}
}
