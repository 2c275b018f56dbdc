/*
 * Keeps each combat stat of a character in encoded form rather than as its plain int. Every
 * property has a flag and two slots. The setter XORs the value with DataEncoder.KEY, writes it
 * into the slot the flag does not point at, and moves the flag to that slot. The getter XORs the
 * flagged slot back with the same key, so a read returns the last value set. Each property touches
 * only its own flag and pair of slots, so the properties share no state.
 */
namespace entity
{
    public partial class Character
    {
	/// <summary>
	/// The flag is 0 until the first write; after that it is 1 or 2 and names the slot that holds
	/// the current encoded value.
	/// </summary>
	public int base_min_attack {
get {
// An unset stat reads as 0 without looking at either slot, so the slots' starting contents never
// matter.
if (_base_min_attack_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_base_min_attack_flag) {
case 1:
tmp = _base_min_attack_1;
break;
case 2:
tmp = _base_min_attack_2;
break;
}
// XOR with the same key undoes itself: setting 5 stores 5^KEY, and (5^KEY)^KEY reads back as 5.
return tmp ^ DataEncoder.KEY;
}
set {
// Flag 0 or 2 writes slot 1 and flag 1 writes slot 2, so writes alternate. Setting 5 then 7 leaves
// 5^KEY in slot 1, 7^KEY in slot 2 and the flag at 2, so the getter returns 7.
if ((_base_min_attack_flag != 1))
{
_base_min_attack_1 = value ^ DataEncoder.KEY;
_base_min_attack_flag = 1;
return;
}
else
{
// Slot 1 keeps its older encoded value; only the flag decides which slot counts.
_base_min_attack_flag = 2;
_base_min_attack_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// Same flag-and-two-slot rules as base_min_attack.
	/// </summary>
	public int max_attack {
get {
if (_max_attack_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_max_attack_flag) {
case 1:
tmp = _max_attack_1;
break;
case 2:
tmp = _max_attack_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_max_attack_flag != 1))
{
_max_attack_1 = value ^ DataEncoder.KEY;
_max_attack_flag = 1;
return;
}
else
{
_max_attack_flag = 2;
_max_attack_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// Reads 0 until it is first assigned.
	/// </summary>
	public int base_max_attack {
get {
if (_base_max_attack_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_base_max_attack_flag) {
case 1:
tmp = _base_max_attack_1;
break;
case 2:
tmp = _base_max_attack_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_base_max_attack_flag != 1))
{
_base_max_attack_1 = value ^ DataEncoder.KEY;
_base_max_attack_flag = 1;
return;
}
else
{
_base_max_attack_flag = 2;
_base_max_attack_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// The first write always lands in slot 1 with the flag at 1.
	/// </summary>
	public int defence_phy {
get {
if (_defence_phy_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_defence_phy_flag) {
case 1:
tmp = _defence_phy_1;
break;
case 2:
tmp = _defence_phy_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_defence_phy_flag != 1))
{
_defence_phy_1 = value ^ DataEncoder.KEY;
_defence_phy_flag = 1;
return;
}
else
{
_defence_phy_flag = 2;
_defence_phy_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// The second write goes to slot 2 and the third back to slot 1.
	/// </summary>
	public int base_defence_phy {
get {
if (_base_defence_phy_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_base_defence_phy_flag) {
case 1:
tmp = _base_defence_phy_1;
break;
case 2:
tmp = _base_defence_phy_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_base_defence_phy_flag != 1))
{
_base_defence_phy_1 = value ^ DataEncoder.KEY;
_base_defence_phy_flag = 1;
return;
}
else
{
_base_defence_phy_flag = 2;
_base_defence_phy_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// Storing 0 yields KEY in the slot, yet the getter still returns 0.
	/// </summary>
	public int defence_magic {
get {
if (_defence_magic_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_defence_magic_flag) {
case 1:
tmp = _defence_magic_1;
break;
case 2:
tmp = _defence_magic_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_defence_magic_flag != 1))
{
_defence_magic_1 = value ^ DataEncoder.KEY;
_defence_magic_flag = 1;
return;
}
else
{
_defence_magic_flag = 2;
_defence_magic_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// Negative values round-trip too, because XOR works on the bits.
	/// </summary>
	public int base_defence_magic {
get {
if (_base_defence_magic_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_base_defence_magic_flag) {
case 1:
tmp = _base_defence_magic_1;
break;
case 2:
tmp = _base_defence_magic_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_base_defence_magic_flag != 1))
{
_base_defence_magic_1 = value ^ DataEncoder.KEY;
_base_defence_magic_flag = 1;
return;
}
else
{
_base_defence_magic_flag = 2;
_base_defence_magic_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// Uses its own flag and slots, like every other stat here.
	/// </summary>
	public int douzhi {
get {
if (_douzhi_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_douzhi_flag) {
case 1:
tmp = _douzhi_1;
break;
case 2:
tmp = _douzhi_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_douzhi_flag != 1))
{
_douzhi_1 = value ^ DataEncoder.KEY;
_douzhi_flag = 1;
return;
}
else
{
_douzhi_flag = 2;
_douzhi_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// Reads decode only the slot the flag names.
	/// </summary>
	public int base_douzhi {
get {
if (_base_douzhi_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_base_douzhi_flag) {
case 1:
tmp = _base_douzhi_1;
break;
case 2:
tmp = _base_douzhi_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_base_douzhi_flag != 1))
{
_base_douzhi_1 = value ^ DataEncoder.KEY;
_base_douzhi_flag = 1;
return;
}
else
{
_base_douzhi_flag = 2;
_base_douzhi_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// Assigning the same value twice still switches slots.
	/// </summary>
	public int dodge {
get {
if (_dodge_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_dodge_flag) {
case 1:
tmp = _dodge_1;
break;
case 2:
tmp = _dodge_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_dodge_flag != 1))
{
_dodge_1 = value ^ DataEncoder.KEY;
_dodge_flag = 1;
return;
}
else
{
_dodge_flag = 2;
_dodge_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// An unassigned flag of 0 short-circuits to 0.
	/// </summary>
	public int base_dodge {
get {
if (_base_dodge_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_base_dodge_flag) {
case 1:
tmp = _base_dodge_1;
break;
case 2:
tmp = _base_dodge_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_base_dodge_flag != 1))
{
_base_dodge_1 = value ^ DataEncoder.KEY;
_base_dodge_flag = 1;
return;
}
else
{
_base_dodge_flag = 2;
_base_dodge_2 = value ^ DataEncoder.KEY;
return;
}
}
	}

	/// <summary>
	/// The last stat uses the same alternating slots.
	/// </summary>
	public int critical_hit {
get {
if (_critical_hit_flag == 0)
{
return 0;
}
var tmp = 0;
switch (_critical_hit_flag) {
case 1:
tmp = _critical_hit_1;
break;
case 2:
tmp = _critical_hit_2;
break;
}
return tmp ^ DataEncoder.KEY;
}
set {
if ((_critical_hit_flag != 1))
{
_critical_hit_1 = value ^ DataEncoder.KEY;
_critical_hit_flag = 1;
return;
}
else
{
_critical_hit_flag = 2;
_critical_hit_2 = value ^ DataEncoder.KEY;
return;
}
}
	}


    }
}
