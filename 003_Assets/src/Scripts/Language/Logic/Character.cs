
/*
 * Keeps a dozen int values of a Character, each stored XORed with DataEncoder.KEY in one of two
 * slots (_name_1 or _name_2) plus a _name_flag naming the current slot. A setter writes the slot
 * that is not current, then points the flag at it, so successive writes alternate between slots. A
 * getter XORs the flagged slot with the same key, which restores the value because XOR with one
 * key twice cancels out. Each property touches only its own three fields.
 */
using System.Runtime.CompilerServices;


namespace entity
{
    public partial class Character
    {
        /// <summary>
        /// Worked example on a fresh object whose _valid_flag is 0: setting 5 takes the else
        /// branch, storing 5 ^ KEY in _valid_1 and setting the flag to 1, and reading then gives (5
        /// ^ KEY) ^ KEY = 5. Setting 7 next writes _valid_2 and moves the flag to 2, while _valid_1
        /// still holds the encoded 5.
        /// </summary>
        public int valid {
             [MethodImpl(MethodImplOptions.NoInlining)]
              
            get{
                int value;
               
                // Only flags 1 and 2 select a slot. Any other flag value, including the default 0
                // before the first write, yields 0 without decoding either slot.
                if (_valid_flag == 1)
                value = (int)(_valid_1 ^ DataEncoder.KEY);
                else if (_valid_flag == 2)
                value = (int)(_valid_2 ^ DataEncoder.KEY); 
                else 
                value = 0;

                return value;
   } 
  
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{ 
    
    // Writing the non-current slot first and then moving the flag makes a read decode the slot
    // written last.
    if (_valid_flag == 1) {
     _valid_2 = (int)(value ^ DataEncoder.KEY); 
     _valid_flag = 2;
    } else { 
     // Flag 2 and the unset flag 0 both land here, so the first write of any property uses slot 1.
     _valid_1 = (int)(value ^ DataEncoder.KEY); 
     _valid_flag = 1; 
    } 
   } 
  }
  
  /// <summary>
  /// prof uses the same two-slot scheme with _prof_1, _prof_2 and _prof_flag. No other property
  /// reads or writes these fields.
  /// </summary>
  public int prof {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value;
    if (_prof_flag == 1)
     value = (int)(_prof_1 ^ DataEncoder.KEY);
    else if (_prof_flag == 2)
     value = (int)(_prof_2 ^ DataEncoder.KEY); 
    else 
     value = 0; 

    return value;
   } 
   
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{ 
    
    if (_prof_flag==1) { 
     _prof_2 = (int)(value ^ DataEncoder.KEY);
     _prof_flag = 2;
    } else { 
     _prof_1 = (int)(value ^ DataEncoder.KEY); 
     _prof_flag = 1; 
    } 
   } 
  }
 
  /// <summary>
  /// Reading never changes _level_flag, and only the setter moves it, so repeated reads return the
  /// same value.
  /// </summary>
  public int level {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value; 
    if (_level_flag==1)
     value = (int)(_level_1 ^ DataEncoder.KEY);
    else if (_level_flag==2)
     value = (int)(_level_2 ^ DataEncoder.KEY);
    else 
     value = 0;  

    return value;
   } 
   
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{ 
    if (_level_flag==1){
     _level_2 = (int)(value ^ DataEncoder.KEY); 
     _level_flag = 2;
    }else{ 
     _level_1 = (int)(value ^ DataEncoder.KEY);
     _level_flag= 1;
    } 
   } 
  }

  /// <summary>
  /// Values are not range-checked. Any int, negative ones included, round-trips through set and get
  /// unchanged, because XOR with the same key is its own inverse.
  /// </summary>
  public int exp {
    [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value;

    if (_exp_flag==1)
     value = (int)(_exp_1 ^ DataEncoder.KEY);
    else if (_exp_flag==2)
     value = (int)(_exp_2 ^ DataEncoder.KEY); 
    else 
     value = 0;

    return value;
   } 
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{
    if (_exp_flag==1){
     _exp_2 = (int)(value ^ DataEncoder.KEY); 
     _exp_flag = 2;
    }else{
     _exp_1 = (int)(value ^ DataEncoder.KEY);
     _exp_flag = 1; 
    } 
   } 
  }

  /// <summary>
  /// A stored 0 and a never-set property both read back as 0. Only the flag tells them apart.
  /// </summary>
  public int upgrade_exp {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value; 
   
    if (_upgrade_exp_flag==1)
     value = (int)(_upgrade_exp_1 ^ DataEncoder.KEY);
    else if (_upgrade_exp_flag==2)
     value = (int)(_upgrade_exp_2 ^ DataEncoder.KEY); 
    else 
     value = 0; 

    return value;
   } 
   
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{
    
    if (_upgrade_exp_flag==1){
     _upgrade_exp_2 = (int)(value ^ DataEncoder.KEY); 
     _upgrade_exp_flag = 2;
    }else{
     _upgrade_exp_1 = (int)(value ^ DataEncoder.KEY); 
     _upgrade_exp_flag = 1; 
    } 
   } 
  }

  public int vip {
    [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value; 
   
    if (_vip_flag==1)
     value = (int)(_vip_1 ^ DataEncoder.KEY);
    else if (_vip_flag==2)
     value = (int)(_vip_2 ^ DataEncoder.KEY);
    else 
     value = 0; 

    return value;
   } 
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{
    if (_vip_flag==1){
     _vip_2 = (int)(value ^ DataEncoder.KEY); 
     _vip_flag = 2;
    }else{
     _vip_1 = (int)(value ^ DataEncoder.KEY);  
     _vip_flag = 1; 
    } 
   } 
  }

  public int gm_level {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value; 
   
    if (_gm_level_flag==1)
     value = (int)(_gm_level_1 ^ DataEncoder.KEY);
    else if (_gm_level_flag==2)
     value = (int)(_gm_level_2 ^ DataEncoder.KEY);
    else 
     value = 0; 

    return value;
   } 
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{
    if (_gm_level_flag==1){
     _gm_level_2 = (int)(value ^ DataEncoder.KEY); 
     _gm_level_flag = 2;
    }else{
     _gm_level_1 = (int)(value ^ DataEncoder.KEY); 
     _gm_level_flag = 1; 
    } 
   } 
  }
 
  /// <summary>
  /// x and y keep separate flags and slots, so setting one never moves the other's current slot.
  /// </summary>
  public int x {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value; 
   
    if (_x_flag==1)
     value = (int)(_x_1 ^ DataEncoder.KEY);
    else if (_x_flag==2)
     value = (int)(_x_2 ^ DataEncoder.KEY);
    else 
     value = 0; 

    return value;
   } 
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{
    
    if (_x_flag==1){
     _x_2 = (int)(value ^ DataEncoder.KEY); 
     _x_flag = 2;
    }else{
     _x_1 = (int)(value ^ DataEncoder.KEY);   
     _x_flag = 1; 
    } 
   } 
  }

  public int y {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value; 
   
    if (_y_flag==1)
     value = (int)(_y_1 ^ DataEncoder.KEY);
    else if (_y_flag==2)
     value = (int)(_y_2 ^ DataEncoder.KEY);
    else 
     value = 0; 

   return value;
   } 
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{
    if (_y_flag == 1){
     _y_2 = (int)(value ^ DataEncoder.KEY); 
     _y_flag = 2;
    }else{
     _y_1 = (int)(value ^ DataEncoder.KEY); 
     _y_flag = 1; 
    } 
   } 
  }

  public int direction {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value; 
   
    if (_direction_flag == 1)
     value = (int)(_direction_1 ^ DataEncoder.KEY);
    else if (_direction_flag==2)
     value = (int)(_direction_2 ^ DataEncoder.KEY); 
    else 
     value = 0; 

    return value;
   } 
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{
    if (_direction_flag == 1){
     _direction_2 = (int)(value ^ DataEncoder.KEY); 
     _direction_flag = 2;
    }else{
     _direction_1 = (int)(value ^ DataEncoder.KEY);
     _direction_flag = 1; 
    } 
   } 
  }

  /// <summary>
  /// Setting the same value twice still moves the flag and writes the other slot. Both slots then
  /// hold the same encoded value.
  /// </summary>
  public int ban_type {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value;

    if (_ban_type_flag==1)
     value = (int)(_ban_type_1 ^ DataEncoder.KEY);
    else if (_ban_type_flag==2)
     value = (int)(_ban_type_2 ^ DataEncoder.KEY);
    else 
     value = 0; 

    return value;
   } 
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{
    if (_ban_type_flag==1){
     _ban_type_2 =  (int)(value ^ DataEncoder.KEY); 
     _ban_type_flag = 2;
    }else{
     _ban_type_1 =  (int)(value ^ DataEncoder.KEY);  
     _ban_type_flag = 1; 
    } 
   } 
  }
 
  /// <summary>
  /// The slot not named by _picture_flag keeps the previous encoded value until the next write
  /// overwrites it.
  /// </summary>
  public int picture {
   [MethodImpl(MethodImplOptions.NoInlining)]
   get{
    int value; 
   
    if (_picture_flag==1)
     value = (int)(_picture_1 ^ DataEncoder.KEY);
    else if (_picture_flag==2)
     value = (int)(_picture_2 ^ DataEncoder.KEY);
    else 
     value = 0; 

   return value;
   } 
   [MethodImpl(MethodImplOptions.NoInlining)]
   set{
    if (_picture_flag==1){
     _picture_2 = (int)(value ^ DataEncoder.KEY); 
     _picture_flag = 2;
    }else{
     _picture_1 = (int)(value ^ DataEncoder.KEY);
     _picture_flag = 1; 
    } 
   } 
  }
    }
}
