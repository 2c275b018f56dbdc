/*
 * Drives a gene screen that lists the player's genes, shows the selected one's details and renders
 * a rotating 3D DNA model. OnInit takes the shared gene controller and model and opens a scene
 * room whose output goes into a RawImage. OnShow subscribes to the model's gene info event and
 * either renders at once or calls SendC2B_GENE_CROSS_GET_INFO and waits for the event. UpdateUI
 * marks, sorts and fills the list, then restores the selection kept in _ctrl._sel_gene_id and
 * calls UpdateGeneDetail. UpdateGeneDetail starts updateDnaData, which sets _dna_root; OnUpdate
 * spins _dna_root once it is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using mygui2;
using PackGene;
using entity;

public class GeneLogic : UILogic
{
	/// <summary>
	/// Text styles for effect lines (STYLE_EFFECT), reached cross bonuses (STYLE_ACTIVE) and
	/// unreached cross tiers (STYLE_INACTIVE).
	/// </summary>
	const TextStyleId STYLE_EFFECT = (TextStyleId)301;
	const TextStyleId STYLE_ACTIVE = (TextStyleId)501;
	const TextStyleId STYLE_INACTIVE = (TextStyleId)601;
	
	GeneModel _model;
	GeneControl _ctrl;
	
	GuiSceneRoom _room;
	/// <summary>
	/// Stays null until updateDnaData finds the DNA instance. Until then OnUpdate does nothing.
	/// </summary>
	GameObject _dna_root;
	
	////////////////////////////////////////////////
	// override functions ( call by parent )
    
    protected override void OnInit()
	{
		_ctrl = PluginMM.gene;
		_model = PluginMM.gene.model;
		
		/// 3D
		_room = CustomRoom.CreateRoom<GuiSceneRoom>( "VARIANTS/HOME_3D/gene_existing" );
		_room.SetImage( FindChild<RawImage>( "image_dna_3d" ) );
		_room.LoadScene( "UI/Gene/gene_dna" );
	}
	
	protected override void OnTerm()
	{
		// Nulling the field makes a second OnTerm a no-op.
		if( _room != null )
		{
			_room.Destroy();
			_room = null;
		}
	}
	
	protected override void OnUpdate()
	{
		if( _dna_root == null ) {
			return;
		}
		
		// Spins about the X axis at 10 degrees per second, scaled by frame time.
		_dna_root.transform.Rotate( new Vector3(10f * Time.deltaTime, 0f, 0f) );
	}
	
	protected override void OnShow()
	{
		// Paired with the unsubscribe in OnHide, so repeated show/hide cycles never stack
		// handlers.
		_model.OnReceiveGeneInfo += ReceiveGeneInfo;
		
		// The gate checks cross_list, but UpdateUI reads _Genes_Info and returns early while that
		// is still null.
		if( _model.cross_list != null && _model.cross_list.Count > 0 )
		{
			UpdateUI();
		}
		else
		{
			_model.SendC2B_GENE_CROSS_GET_INFO();
		}
	}
	
	
	protected override void OnHide()
	{
		_model.OnReceiveGeneInfo -= ReceiveGeneInfo;
	}
	
	protected override void OnClick(string id)
	{
		ToggleGroup group = FindChild<ToggleGroup>("list_gene");
		switch( id ) {
			case "button_extend":
				PluginMM.gene.ExtendGeneSpace(); /// 擴充基因空間
				break;
			
			case "button_upgrade": /// 基因升級
			{
				// Upgrade needs a selected toggle. The gene comes from the data that
				// UpdateGeneList stored on the item.
				if( group == null || group.GetFirstSelected() == null ) {
					return;
				}
				PackGene.Gene _gene = (PackGene.Gene)mygui_ext.GetData( group.GetFirstSelected() );
				// Treats the level of the last GeneUpgradeList entry as the cap. A gene already at
				// that level gets the tip instead of the panel.
				int _gene_level = DB.GeneUpgradeList[ DB.GeneUpgradeList.Count-1 ].level;
				if( _gene.level != _gene_level ) {
					_ctrl.ShowUpgradePanel();
				}
				else {
					BaseMM.notice.ShowTip( Lang.GetString("NEED_MAX_GENE_LEVEL") );
				}
				break;
			}
			
			case "button_load":
				PluginMM.gene.ShowCarryPanel(); /// 裝備基因
				break;
			
			case "button_compound": /// 基因重組
				if( group == null || group.GetFirstSelected() == null ) {
					return;
				}
				_ctrl.ShowRecombinePanel();
				break;
		}
	}

	protected override void OnChange(string id)
	{
		if( id == "tg_variant_gene_existing" ) {
			ToggleGroup _default = FindChild<ToggleGroup>("list_gene");
			if( _default != null ) {
				// Remembers the new selection so a later UpdateUI restores it.
				PackGene.Gene _gene = (PackGene.Gene)mygui_ext.GetData( _default.GetFirstSelected() );
				_ctrl._sel_gene_id = _gene.id;
				// Hides the DNA instance while the detail refreshes. updateDnaData shows it again
				// after its wait.
				mygui_ext.FindChild( _room.GetSceneRoot(), "dna_root/dna_root_Instance(Clone)", false, true ).SetActive( false );
				UpdateGeneDetail( _gene );
			}
		}
	}
	
	////////////////////////////////////////////////
	// event handler
	
	// 接收到基因信息
	void ReceiveGeneInfo()
	{
		UpdateUI();
	}
	
	#region UI
	void UpdateUI()
	{
		if( _model._Genes_Info == null ) {
			return;
		}
		
		UnityEngine.UI.List _list = FindChild<UnityEngine.UI.List>("list_gene");
		
		// _gene_data is the same list object as ch_gene.genes, so the flag writes and the in-place
		// sort below also change the model's list.
		List<PackGene.Gene> _gene_data = _model._Genes_Info.ch_gene.genes;
		
		/// 標記攜帶中的基因
		for( int i = 0; i < _gene_data.Count; i++ ) {
			bool _find = false;
			for( int j = 0; j < _model._Genes_Info.ch_gene.dna.Count; j++ ) {
				if( _gene_data[i].id == _model._Genes_Info.ch_gene.dna[j].id ) {
					_find = true;
					break;
				}
			}
			// A gene is flagged when its id appears in ch_gene.dna.
			_gene_data[i].is_xiedai = _find;
		}
		
		// Order: flagged genes first, then higher quality, higher base type, higher fc, then lower
		// id. Example: flagged quality 3 comes before unflagged quality 5; two unflagged quality 5
		// genes of equal type and fc sort by id, so 12 before 40.
		_gene_data.Sort( 
		delegate( PackGene.Gene gene_a, PackGene.Gene gene_b ) {
			int type_a = DB.GeneBaseList.Find(x=>(x.id==gene_a.gene_id)).type;
			int type_b = DB.GeneBaseList.Find(x=>(x.id==gene_b.gene_id)).type;
			bool xd_a = gene_a.is_xiedai.HasValue && gene_a.is_xiedai.Value;
			bool xd_b = gene_b.is_xiedai.HasValue && gene_b.is_xiedai.Value;
			if( xd_a == true && xd_b == false ) {
				return -1;
			}
			else if( xd_a == false && xd_b == true ) {
				return 1;
			}
			else if( gene_a.quality > gene_b.quality ) {
				return -1;
			}
			else if( gene_a.quality < gene_b.quality ) {
				return 1;
			}
			else if( type_a > type_b ) {
				return -1;
			}
			else if( type_a < type_b ) {
				return 1;
			}
			else if( gene_a.fc > gene_b.fc ) {
				return -1;
			}
			else if( gene_a.fc < gene_b.fc ) {
				return 1;
			}
			else if( gene_a.id > gene_b.id ) {
				return 1;
			}
			else if( gene_a.id < gene_b.id ) {
				return -1;
			}
			else {
				return 0;
			}
		} );
		
		// Builds one list item per gene through UpdateGeneList, in the sorted order.
		_list.UpdateItems( _gene_data, UpdateGeneList, 0 );
		
		if( _model._Genes_Info.ch_gene.genes.Count > 0 ) {
			FindChild( "content_empty" ).SetActive( true );
			FindChild( "content_detail" ).SetActive( true );
			
			ToggleGroup _group = FindChild<ToggleGroup>( "list_gene" );
			if( _group != null ) {
				// With no saved selection, or one that is no longer in the list, falls back to
				// genes[0]. Because the list was sorted in place, that is the top sorted entry.
				if( _ctrl._sel_gene_id == 0 ) {
					_ctrl._sel_gene_id = _model._Genes_Info.ch_gene.genes[0].id;
					SelectGeneToggle( _group );
				}
				else if( !SelectGeneToggle( _group ) ) {
					_ctrl._sel_gene_id = _model._Genes_Info.ch_gene.genes[0].id;
					SelectGeneToggle( _group );
				}
			}
			
			Toggle _toggle = _group.GetFirstSelected();
			if( _toggle == null ) {
				return;
			}
			UpdateGeneDetail( (PackGene.Gene)mygui_ext.GetData( _toggle ) );
		}
		else {
			/// 没有基因
			FindChild( "content_empty" ).SetActive( false );
			FindChild( "content_detail" ).SetActive( false );
		}
	}
	
	/// <summary>
	/// Switches on every toggle whose stored gene id equals _sel_gene_id. Returns false when none
	/// matched.
	/// </summary>
	bool SelectGeneToggle( ToggleGroup group )
	{
		bool _find = false;
		foreach( var item in group.GetAllToggles() ) {
			PackGene.Gene dataItem = (PackGene.Gene)mygui_ext.GetData( item );
			if( dataItem.id == _ctrl._sel_gene_id ) {
				item.isOn = true;
				_find = true;
			}
		}
		return _find;
	}

	void UpdateGeneDetail( PackGene.Gene data )
	{
		var trans_detail = FindChild( "content_detail/Rightbg/txt_bg" );
		
		GeneBase _base = null;
		// Without a break, the last matching row wins.
		for( int i = 0; i < DB.GeneBaseList.Count; i++ ) {
			if( DB.GeneBaseList[i].id == data.gene_id ) {
				_base = DB.GeneBaseList[i];
			}
		}
		
		// Star slots equal the number of GeneUpStarList rows with this quality, less one for
		// quality 9. Example: quality 9 with 8 rows gives 7 slots.
		int _star_count = 0;
		for( int i = 0; i < DB.GeneUpStarList.Count; i++ ) {
			if( DB.GeneUpStarList[i].quality == data.quality ) {
				_star_count++;
			}
		}
		if( data.quality == 9 ) {
			_star_count--;
		}
		
		/// 星級
		GameObject c_star = mygui_ext.FindChild( trans_detail, "dna_ideogram", false, true );
		// Ten fixed slots. Slot i is visible when i < slot count and lit when i < data.star.
		// Example: 5 slots and star 3 gives slots 0–4 shown and 0–2 lit.
		for( int i = 0; i < 10; i++ ) {
			GameObject g_star = mygui_ext.FindChild( c_star, "DNA_basepair_eachother_" + i, false, true );
			if( i >= _star_count ) {
				g_star.SetActive( false );
			}
			else {
				g_star.SetActive( true );
				mygui_ext.FindChild( g_star, "star_on", false, true ).SetActive( i < data.star );
			}
		}
		
		string gene_name_str = _ctrl.GetGeneColor( data.quality, _base.title );
		mygui_ext.SetText( mygui_ext.FindChild(trans_detail, "Text_游戏时间value", false, true), gene_name_str );
		
		GameObject _t_pic = FindChild( "content_detail/content_extention" );
		if( _ctrl.CheckXieDai() ) {
			_t_pic.SetActive( true );
		}
		else {
			_t_pic.SetActive( false );
		}
		
		var c_dnacar = FindChild("content_detail/Rightbg/dnacar");

		mygui_ext.FindChild<ArtNumber>( c_dnacar, "artnumber_num", false, true ).Value = data.fc;
		
		GameObject c_detail = FindChild( "content_detail" );
		
		/// 升級總屬性
		GameObject c_content = mygui_ext.FindChild( c_detail, "content_content", false, true );
		string _upgrade_str = "";
		// Takes the upgrade row whose level equals the gene's level. Each total_effect entry
		// becomes one line, and null lines are skipped.
		GeneUpgrade _upgrade = DB.GeneUpgradeList.Find( x=>(x.level==data.level) );
		if( _upgrade.total_effect != null ) {
			foreach( DictionaryEntry p in _upgrade.total_effect ) {
				string _line = EquipUtils.FormatEffectStr_Line( p.Key.ToString(), p.Value.ToString(), _upgrade.total_effect, "+", !_upgrade.total_effect.Contains("is_perc"), true, false, true );
				if( _line != null ) {
					_upgrade_str = _upgrade_str + HtmlUtils.SetColor( _line, STYLE_EFFECT ) + "\n";
				}
			}
		}
		// Removes the trailing separator so the text has no empty last line.
		_upgrade_str = _upgrade_str.TrimEnd( '\n' );
		mygui_ext.SetText( mygui_ext.FindChild(c_content, "text_total_effect", false, true), _upgrade_str );
		
		GeneCross _cross = DB.GeneCrossList.Find( x=>(x.id==data.cross_id) );
		// A missing cross_id_ex looks up id 0.
		GeneCross _cross_ex = DB.GeneCrossList.Find( x=>(x.id==data.cross_id_ex.GetValueOrDefault()) );
		
		/// 基因屬性
		GameObject c_effect = mygui_ext.FindChild( c_detail, "content_effect", false, true );
		string _effect_str = "";
		// Keyed by effect type, so a repeated type keeps its last value. The table is passed to
		// the formatter and checked for an "is_perc" key.
		Hashtable _effects = new Hashtable();
		for( int i = 0; i < data.tb_effect.Count; i++ ) {
			_effects[ data.tb_effect[i].effect_type ] = data.tb_effect[i].effect_value;
		}
		for( int i = 0; i < data.tb_effect.Count; i++ ) {
			var _effect = data.tb_effect[i];
			string _line = EquipUtils.FormatEffectStr_Line( _effect.effect_type, _effect.effect_value.ToString(), _effects, "+", !_effects.Contains("is_perc"), true, false, true );
			string _own = Lang.GetString( "GENE_OWN_" + _effect.own );
			bool _is_perc = EquipUtils.IsPercEffectType( _effect.effect_type );
			// Percent types are reduced to their base type, so flat and percent bonuses of the
			// same stat can match each other.
			string _type = _is_perc ? EquipUtils.PercEffectTypeToEffectType( _effect.effect_type ) : _effect.effect_type;
			int _add = 0;
			double _add_perc = 0d;
			
			/// 重組基礎加成
			if( _cross_ex != null )
			foreach( DictionaryEntry p in _cross_ex.base_effect ) {
				string _key = p.Key.ToString();
				bool _key_perc = false;
				if( EquipUtils.IsPercEffectType( _key ) ) {
					_key_perc = true;
					_key = EquipUtils.PercEffectTypeToEffectType( _key );
				}
				if( _key == _type ) {
					AddCrossEffect( _is_perc, _key_perc, p.Value.ToString(), _effect.effect_value, ref _add, ref _add_perc );
				}
			}
			
			/// 重組次數加成
			if( _cross != null ) {
				bool _cross_perc = false;
				string _cross_type = _cross.effect_type;
				if( EquipUtils.IsPercEffectType( _cross.effect_type ) ) {
					_cross_perc = true;
					_cross_type = EquipUtils.PercEffectTypeToEffectType( _cross_type );
				}
				if( _cross_type == _type ) {
					// Each effect_values entry is [needed times, value]. Every tier whose need is
					// met adds its value. Example: tiers [0,5] and [3,10] with cross_times 3 give
					// a flat bonus of 15.
					foreach( ArrayList _values in _cross.effect_values ) {
						int _need = Convert.ToInt32( _values[0] );
						if( data.cross_times.GetValueOrDefault() >= _need ) {
							AddCrossEffect( _is_perc, _cross_perc, _values[1].ToString(), _effect.effect_value, ref _add, ref _add_perc );
						}
					}
				}
			}
			
			// A percent bonus is shown with three decimals. Example: 0.0523456 × 100 × 1000 =
			// 5234.56, rounded to 5235, then /1000 gives " +5.235%". A flat bonus is used only
			// when there is no percent bonus.
			if( _add_perc > 0d ) {
				string _add_str = " +" + (Convert.ToInt32( _add_perc * 100d * 1000d ) / 1000d).ToString() + "%";
				_line = HtmlUtils.SetColor( _own + " " + _line, STYLE_EFFECT ) + HtmlUtils.SetColor( _add_str, STYLE_ACTIVE );
			}
			else if( _add > 0 ) {
				string _add_str = " +" + _add.ToString();
				_line = HtmlUtils.SetColor( _own + " " + _line, STYLE_EFFECT ) + HtmlUtils.SetColor( _add_str, STYLE_ACTIVE );
			}
			else {
				_line = HtmlUtils.SetColor( _own + " " + _line, STYLE_EFFECT );
			}
			_effect_str = _effect_str + _line + "\n";
		}
		_effect_str = _effect_str.TrimEnd( '\n' );
		mygui_ext.SetText( mygui_ext.FindChild(c_effect, "text_effect", false, true), _effect_str );
		
		/// 基因重組
		GameObject c_cross = mygui_ext.FindChild( c_detail, "content_cross", false, true );
		// A null cross_times is shown as 0.
		mygui_ext.SetText( mygui_ext.FindChild(c_cross, "text_cross_times", false, true), Lang.GetString( "GENE_CROSS_TIMES", new object[] { data.cross_times ?? 0 } ) );
		
		string _cross_str = "";
		if( _cross_ex != null ) {
			string _base_str = string.Empty;
			foreach( DictionaryEntry p in _cross_ex.base_effect ) {
				_base_str += EquipUtils.FormatEffectStr_Line( p.Key.ToString(), p.Value.ToString(), _cross_ex.base_effect, "", !_cross_ex.base_effect.Contains("is_perc"), true, true, true );
			}
			_cross_str = _cross_str + HtmlUtils.SetColor( Lang.GetString("GENE_CROSS_BASE_EFFECT") + ":" + _base_str, STYLE_ACTIVE ) + "\n";
		}
		if( _cross != null ) {
			for( int i = 0; i < _cross.effect_values.Count; i++ ) {
				ArrayList _values = (ArrayList)_cross.effect_values[i];
				int _need = int.Parse( _values[0].ToString() );
				// A null cross_times never reaches any tier, including need 0. A need of 0 uses
				// the default title instead of the count text.
				bool _reached = data.cross_times.HasValue && data.cross_times.Value >= _need;
				TextStyleId _style = _reached ? STYLE_ACTIVE : STYLE_INACTIVE;
				string _value_str = EquipUtils.FormatEffectStr_Line( _cross.effect_type, _values[1].ToString(), null, "", false, true, true, true );
				string _title = "";
				if( _need != 0 ) {
					_title = Lang.GetString( "GENE_CROSS_NEED_TIMES", new object[] { _need } );
				}
				else {
					_title = Lang.GetString( "GENE_CROSS_DEFAULT" );
				}
				_cross_str = _cross_str + HtmlUtils.SetColor( _title + ":" + _value_str, _style ) + "\n";
			}
		}
		_cross_str = _cross_str.TrimEnd( '\n' );
		mygui_ext.SetText( mygui_ext.FindChild(c_cross, "text_cross_effect", false, true), _cross_str );
		
		/// 基因空間
		GameObject txt_capacity = FindChild( "content_detail/Leftbg/Gene_Status_Text/Text_下次提升value" );
		mygui_ext.SetText( txt_capacity, Lang.GetString( "GENE_CAPACITY", new object[] { _model._Genes_Info.ch_gene.genes.Count, _model._Genes_Info.ch_gene.capacity } ) );
		
		/// 培養次數
		if( data.cz_times == null || data.cz_times.Value <= 0 ) {
			mygui_ext.SetText( FindChild("content_detail_xiedai/content_extention/text_cultivate_times/text_num_value"), Lang.GetString("GENE_NO_CULTIVATE") );
		}
		else {
			mygui_ext.SetText( FindChild("content_detail_xiedai/content_extention/text_cultivate_times/text_num_value"), Lang.GetString( "GENE_CULTIVATE_TIMES", new object[] { data.cz_times.Value } ) );
		}
		
		// The 3D update runs as a task, so the text panel fills at once and the model follows.
		StartTask( "gene_data_233", updateDnaData(data) );
	}
	
	/// <summary>
	/// Adds one cross value to the line's bonus. Percent line, percent source: 0.1 × 0.2 adds 0.02
	/// to add_perc. Percent line, flat source: 10 / 200 adds 0.05. Flat line, percent source: 0.1 ×
	/// 300 adds 30 to add. Flat line, flat source adds the value as is.
	/// </summary>
	void AddCrossEffect( bool is_perc, bool src_perc, string value, float effect_value, ref int add, ref double add_perc )
	{
		if( is_perc ) {
			if( src_perc ) {
				add_perc += Convert.ToDouble( value ) * effect_value;
			}
			else {
				add_perc += Convert.ToInt32( value ) * 1d / effect_value;
			}
		}
		else {
			if( src_perc ) {
				add += Convert.ToInt32( Convert.ToDouble( value ) * Convert.ToInt32( effect_value.ToString() ) );
			}
			else {
				add += Convert.ToInt32( value );
			}
		}
	}
	
	IEnumerator updateDnaData( PackGene.Gene data ) {
		
		// Yields once before touching the scene, so the hide in OnChange takes effect before the
		// instance is shown again.
		yield return 500;
		
		mygui_ext.FindChild( _room.GetSceneRoot(), "dna_root/dna_root_Instance(Clone)", false, true ).SetActive( true );
		// From here OnUpdate starts rotating. The field keeps the instance across later
		// selections.
		_dna_root = mygui_ext.FindChild( _room.GetSceneRoot(), "dna_root/dna_root_Instance(Clone)", false, true );
		
		GeneUpStar _beishu_type = null;
					
		// Takes the last row matching both quality and star. Without one, the coroutine ends with
		// the model visible but its effects unchanged.
		for( int j = 0; j < DB.GeneUpStarList.Count; j ++ ) {
			if ( data.quality == DB.GeneUpStarList[j].quality && data.star == DB.GeneUpStarList[j].star ) {
				_beishu_type = DB.GeneUpStarList[j];
			}
		}
		
		GeneBase _base = null;
		
		for( int j = 0; j < DB.GeneBaseList.Count; j ++ ) {
			if( DB.GeneBaseList[j].id == data.gene_id ) {
				_base = DB.GeneBaseList[j];
			}
		}
		
		if( _beishu_type == null ) {
			yield break;
		}

		// The first (node_id − 1) × 2 base pairs use the next_quality effect, and the rest up to
		// 14 use the current quality's effect. Example: node_id 4 gives pairs 1–6 and 7–14.
		// Quality 9 at star 7 uses next_quality on all 14.
		int _beishu_idx = (_beishu_type.node_id - 1) * 2;
		if( data.quality == 9 && data.star == 7 ) {
			_beishu_idx = 14;
		}
		
		/// 已點亮的鏈接
		for ( int j = 1; j <= _beishu_idx; j ++ ) {
			GameObject g = mygui_ext.FindChild( _dna_root, string.Concat("DNA_basepair_eachother_", j), false, true );
			string _link_beishu_effect_name = _ctrl.GetGeneBaseEffectId( _base.type, _beishu_type.next_quality );
			// Clearing before adding keeps effects from an earlier selection from piling up on the
			// same pair.
			BaseApp.simpleEffect.ClearEffect( g.transform );
			BaseApp.simpleEffect.AddEffect(_link_beishu_effect_name, Vector3.zero, 0.2f, 0f, null, g.transform, null, false, false);
		}
		
		/// 普通花纹
		for ( int j = _beishu_idx + 1; j <= 14; j ++ ) {
			GameObject g = mygui_ext.FindChild( _dna_root, string.Concat("DNA_basepair_eachother_", j), false, true );
			string _link_beishu_effect_name = _ctrl.GetGeneBaseEffectId( _base.type, _beishu_type.quality );
			BaseApp.simpleEffect.ClearEffect( g.transform );
			BaseApp.simpleEffect.AddEffect(_link_beishu_effect_name, Vector3.zero, 0.2f, 0f, null, g.transform, null, false, false);
		}
		
		// Two extra effects go on the two pairs just past the lit ones, added on top without
		// clearing.
		if ( data.jjs.Count < 4 ) {
			List<string> _jj_effect = _ctrl.GetGeneJianjiEffectId( data.jjs );
			GameObject g = mygui_ext.FindChild( _dna_root, string.Concat("DNA_basepair_eachother_", _beishu_idx + 1), false, true );
			BaseApp.simpleEffect.AddEffect(_jj_effect[0], Vector3.zero, 0.2f, 0f, null, g.transform, null, false, false );
			g = mygui_ext.FindChild( _dna_root, string.Concat("DNA_basepair_eachother_", _beishu_idx + 2), false, true );
			BaseApp.simpleEffect.AddEffect(_jj_effect[1], Vector3.zero, 0.2f, 0f, null, g.transform, null, false, false );
		}
		
		yield return null;
	}
	
	#endregion

	#region other
	
	/// <summary>
	/// Per-item callback for the list. The stored data is what GetData reads back from toggles in
	/// the selection code.
	/// </summary>
	void UpdateGeneList( GameObject item, PackGene.Gene data )
	{
		mygui_ext.SetData( item, data );
		
		// Level and star badges are hidden at zero or below.
		if( data.level <= 0 ) {
			mygui_ext.FindChild(item, "text_Level_value", false, true).SetActive( false );
		}
		else {
			mygui_ext.FindChild(item, "text_Level_value", false, true).SetActive( true );
			mygui_ext.SetText( mygui_ext.FindChild(item, "text_Level_value", false, true), "Lv." + data.level.ToString() );
		}
		
		if( data.star <= 0 ) {
			mygui_ext.FindChild(item, "pic_star", false, true).SetActive( false );
		}
		else {
			mygui_ext.FindChild(item, "pic_star", false, true).SetActive( true );
			mygui_ext.SetText( mygui_ext.FindChild(item, "pic_star/text_star", false, true), data.star.ToString() );
		}

		mygui_ext.SetSprite( mygui_ext.FindChild(item, "pic_border", false, true), _ctrl.GetBorder(data.quality) );
		mygui_ext.SetSprite( mygui_ext.FindChild(item, "pic_icon", false, true), _ctrl.GetIcon(data.gene_id) );
		
		bool _is_wear = false;
		// A null flag counts as not flagged.
		if( data.is_xiedai != null ) {
			_is_wear = data.is_xiedai.Value;
		}
		
		mygui_ext.FindChild(item, "pic_wear", false, true).SetActive( _is_wear );
	}

	#endregion
}
