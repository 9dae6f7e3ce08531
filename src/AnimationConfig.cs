/// <summary>
/// Holds a fixed table of animation entries as public static readonly CCAnimationData fields. Each
/// entry is built once from five constructor arguments: a string, string.Empty, a
/// UnityEngine.WrapMode, 0f, and a second string that joins a prefix ("player", "player01",
/// "viewer" or "camera") to a name with "@". Many entries come in pairs: a plain field with the
/// "player@" prefix, and a field ending in _B with the same first string but a "player01@" prefix.
/// Callers read the fields directly through the class name. The runtime initializes every field
/// before first use, so no call order is needed.
/// </summary>
public class AnimationConfig {
	/// <summary>
	/// The constructor is empty and every member is static, so an instance created here carries no
	/// data of its own. Each entry is reached through the class name, e.g.
	/// AnimationConfig.COM_STANDBY, whether or not any instance exists.
	/// </summary>
	public AnimationConfig () {
	}

	/// <summary>
	/// This is one of the few entries built with WrapMode.Loop. In Unity, Loop restarts a clip from
	/// its start when time reaches the end, whereas Once stops it and resets time to the beginning.
	/// Being static readonly, the field returns the same CCAnimationData object on every read,
	/// created during static initialization. Readonly stops the field from being reassigned but
	/// does not by itself stop changes to that object if its type allows them.
	/// </summary>
	public static readonly CCAnimationData COM_STANDBY                      = new CCAnimationData ("com_standby", string.Empty, UnityEngine.WrapMode.Loop, 0f, "player@com_standby");                            
	/// <summary>
	/// COM_POSE01 to COM_POSE03 differ only in the numeric suffix of both strings. Each fifth
	/// string is the first string prefixed with "player@", the pattern most entries here follow,
	/// e.g. "com_pose02" becomes "player@com_pose02".
	/// </summary>
	public static readonly CCAnimationData COM_POSE01                       = new CCAnimationData ("com_pose01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@com_pose01");                             
	public static readonly CCAnimationData COM_POSE02                       = new CCAnimationData ("com_pose02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@com_pose02");                             
	public static readonly CCAnimationData COM_POSE03                       = new CCAnimationData ("com_pose03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@com_pose03");                             
	/// <summary>
	/// This du_ group exists only under the "player@" prefix. The "player01@" du_ entries further
	/// down use different first strings, so DU_HEAD, DU_JACKET, DU_NOT_SATISFIED, DU_PANTS and
	/// DU_SATISFIED have no one-to-one _B counterpart.
	/// </summary>
	public static readonly CCAnimationData DU_HEAD                          = new CCAnimationData ("du_head", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@du_head");                                   
	public static readonly CCAnimationData DU_JACKET                        = new CCAnimationData ("du_jacket", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@du_jacket");                               
	public static readonly CCAnimationData DU_NOT_SATISFIED                 = new CCAnimationData ("du_not_satisfied", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@du_not_satisfied");                
	public static readonly CCAnimationData DU_PANTS                         = new CCAnimationData ("du_pants", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@du_pants");                                 
	public static readonly CCAnimationData DU_SATISFIED                     = new CCAnimationData ("du_satisfied", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@du_satisfied");                             
	/// <summary>
	/// The nine clinic_ entries from here to CLINIC_THERMOMETER are mirrored one for one by the _B
	/// fields that follow. In each pair the first strings match, and only the fifth string's prefix
	/// changes from "player@" to "player01@".
	/// </summary>
	public static readonly CCAnimationData CLINIC_CHIYAO                    = new CCAnimationData ("clinic_chiyao", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_chiyao");                            
	public static readonly CCAnimationData CLINIC_DAZHEN                    = new CCAnimationData ("clinic_dazhen", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_dazhen");                            
	public static readonly CCAnimationData CLINIC_ECHOMETER                 = new CCAnimationData ("clinic_echometer", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_echometer");                      
	public static readonly CCAnimationData CLINIC_ICEBAG                    = new CCAnimationData ("clinic_icebag", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_icebag");                            
	public static readonly CCAnimationData CLINIC_PENWU                     = new CCAnimationData ("clinic_penwu", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_penwu");                              
	public static readonly CCAnimationData CLINIC_SHENGLI                   = new CCAnimationData ("clinic_shengli", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_shengli");                          
	public static readonly CCAnimationData CLINIC_SMILE                     = new CCAnimationData ("clinic_smile", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_smile");                              
	/// <summary>
	/// Unlike COM_STANDBY, both clinic standby entries use WrapMode.Once. The name alone therefore
	/// does not tell whether an entry loops; check the third argument when relying on repeat
	/// playback.
	/// </summary>
	public static readonly CCAnimationData CLINIC_STANDBY01                 = new CCAnimationData ("clinic_standby01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_standby01");                      
	public static readonly CCAnimationData CLINIC_STANDBY02                 = new CCAnimationData ("clinic_standby02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_standby02");                      
	public static readonly CCAnimationData CLINIC_THERMOMETER               = new CCAnimationData ("clinic_thermometer", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_thermometer");                  
	/// <summary>
	/// The first string "clinic_chiyao" is identical to CLINIC_CHIYAO's, so code that must tell the
	/// two apart has to use the field itself or its fifth string "player01@clinic_chiyao". When
	/// renaming either member of a pair, keep both strings in step.
	/// </summary>
	public static readonly CCAnimationData CLINIC_CHIYAO_B                  = new CCAnimationData ("clinic_chiyao", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_chiyao");                         
	public static readonly CCAnimationData CLINIC_DAZHEN_B                  = new CCAnimationData ("clinic_dazhen", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_dazhen");                         
	public static readonly CCAnimationData CLINIC_ECHOMETER_B               = new CCAnimationData ("clinic_echometer", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_echometer");                   
	public static readonly CCAnimationData CLINIC_ICEBAG_B                  = new CCAnimationData ("clinic_icebag", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_icebag");                         
	public static readonly CCAnimationData CLINIC_PENWU_B                   = new CCAnimationData ("clinic_penwu", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_penwu");                           
	public static readonly CCAnimationData CLINIC_SHENGLI_B                 = new CCAnimationData ("clinic_shengli", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_shengli");                       
	public static readonly CCAnimationData CLINIC_SMILE_B                   = new CCAnimationData ("clinic_smile", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_smile");                           
	public static readonly CCAnimationData CLINIC_STANDBY01_B               = new CCAnimationData ("clinic_standby01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_standby01");                   
	public static readonly CCAnimationData CLINIC_STANDBY02_B               = new CCAnimationData ("clinic_standby02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_standby02");                   
	public static readonly CCAnimationData CLINIC_THERMOMETER_B             = new CCAnimationData ("clinic_thermometer", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_thermometer");               
	/// <summary>
	/// The _B face_ entries start here, and their plain counterparts come much later in the class,
	/// after the provocation entries. The two sets are not identical: FACE_EXPRESSION01 to
	/// FACE_EXPRESSION03, the two eyeblack entries and FACE_HAPPYLOOK have no _B field.
	/// </summary>
	public static readonly CCAnimationData FACE_HI_B                        = new CCAnimationData ("face_hi", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_hi");                                 
	public static readonly CCAnimationData FACE_LOOK_B                      = new CCAnimationData ("face_look", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_look");                               
	public static readonly CCAnimationData FACE_NO_B                        = new CCAnimationData ("face_no", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_no");                                   
	public static readonly CCAnimationData FACE_NOD_B                       = new CCAnimationData ("face_nod", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_nod");                                
	/// <summary>
	/// This entry and the next break the prefix-plus-first-string pattern. Both pass the fifth
	/// string "player01@face_openeye", while their first strings end in _close and _open. Two
	/// entries therefore share one fifth string and differ only by their first.
	/// </summary>
	public static readonly CCAnimationData FACE_OPENEYE_CLOSE_B             = new CCAnimationData ("face_openeye_close", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_openeye");                    
	/// <summary>
	/// This is the _open half of the pair above. If the shared fifth string is edited in one field
	/// but not the other, the two halves point at different strings.
	/// </summary>
	public static readonly CCAnimationData FACE_OPENEYE_OPEN_B              = new CCAnimationData ("face_openeye_open", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_openeye");                     
	public static readonly CCAnimationData FACE_PAIN_B                      = new CCAnimationData ("face_pain", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_pain");                               
	public static readonly CCAnimationData FACE_PERFUME_B                   = new CCAnimationData ("face_perfume", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_perfume");                           
	public static readonly CCAnimationData FACE_SEE_B                       = new CCAnimationData ("face_see", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_see");                                 
	public static readonly CCAnimationData FACE_SING_B                      = new CCAnimationData ("face_sing", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_sing");                               
	public static readonly CCAnimationData FACE_STANDBY_B                   = new CCAnimationData ("face_standby", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_standby");                          
	public static readonly CCAnimationData FACE_STOP_B                      = new CCAnimationData ("face_stop", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_stop");                                
	/// <summary>
	/// This has the same shape as the openeye pair: FACE_ZHENGMIAN_DOWN_B and FACE_ZHENGMIAN_UP_B
	/// both pass "player01@face_zhengmian", with _down and _up appended only to the first string.
	/// The plain FACE_ZHENGMIAN declared later instead has a single entry whose first string has no
	/// direction suffix.
	/// </summary>
	public static readonly CCAnimationData FACE_ZHENGMIAN_DOWN_B            = new CCAnimationData ("face_zhengmian_down", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_zhengmian");                    
	public static readonly CCAnimationData FACE_ZHENGMIAN_UP_B              = new CCAnimationData ("face_zhengmian_up", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@face_zhengmian");                      
	/// <summary>
	/// DANCE_01 to DANCE_08 each have one entry, while DANCE_09 to DANCE_16 each split into _01 and
	/// _02 entries, e.g. "dance_12_01" and "dance_12_02". All 24 fields in this run use
	/// WrapMode.Once and the "player@" prefix.
	/// </summary>
	public static readonly CCAnimationData DANCE_01                         = new CCAnimationData ("dance_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_01");                                      
	public static readonly CCAnimationData DANCE_02                         = new CCAnimationData ("dance_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_02");                                      
	public static readonly CCAnimationData DANCE_03                         = new CCAnimationData ("dance_03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_03");                                      
	public static readonly CCAnimationData DANCE_04                         = new CCAnimationData ("dance_04", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_04");                                      
	public static readonly CCAnimationData DANCE_05                         = new CCAnimationData ("dance_05", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_05");                                      
	public static readonly CCAnimationData DANCE_06                         = new CCAnimationData ("dance_06", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_06");                                      
	public static readonly CCAnimationData DANCE_07                         = new CCAnimationData ("dance_07", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_07");                                      
	public static readonly CCAnimationData DANCE_08                         = new CCAnimationData ("dance_08", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_08");                                      
	/// <summary>
	/// The two-part suffix appears in both strings, so "dance_09_01" maps to "player@dance_09_01".
	/// Adding another number here means adding both parts and, for the other prefix, their _B
	/// fields too.
	/// </summary>
	public static readonly CCAnimationData DANCE_09_01                      = new CCAnimationData ("dance_09_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_09_01");                                
	public static readonly CCAnimationData DANCE_09_02                      = new CCAnimationData ("dance_09_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_09_02");                                
	public static readonly CCAnimationData DANCE_10_01                      = new CCAnimationData ("dance_10_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_10_01");                                
	public static readonly CCAnimationData DANCE_10_02                      = new CCAnimationData ("dance_10_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_10_02");                                
	public static readonly CCAnimationData DANCE_11_01                      = new CCAnimationData ("dance_11_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_11_01");                                
	public static readonly CCAnimationData DANCE_11_02                      = new CCAnimationData ("dance_11_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_11_02");                                
	public static readonly CCAnimationData DANCE_12_01                      = new CCAnimationData ("dance_12_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_12_01");                                
	public static readonly CCAnimationData DANCE_12_02                      = new CCAnimationData ("dance_12_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_12_02");                                
	public static readonly CCAnimationData DANCE_13_01                      = new CCAnimationData ("dance_13_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_13_01");                                
	public static readonly CCAnimationData DANCE_13_02                      = new CCAnimationData ("dance_13_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_13_02");                                
	public static readonly CCAnimationData DANCE_14_01                      = new CCAnimationData ("dance_14_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_14_01");                                
	public static readonly CCAnimationData DANCE_14_02                      = new CCAnimationData ("dance_14_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_14_02");                                
	public static readonly CCAnimationData DANCE_15_01                      = new CCAnimationData ("dance_15_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_15_01");                                
	public static readonly CCAnimationData DANCE_15_02                      = new CCAnimationData ("dance_15_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_15_02");                                
	public static readonly CCAnimationData DANCE_16_01                      = new CCAnimationData ("dance_16_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_16_01");                                
	public static readonly CCAnimationData DANCE_16_02                      = new CCAnimationData ("dance_16_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_16_02");                                
	/// <summary>
	/// The _B dance block repeats DANCE_01 to DANCE_16_02 in the same order, with identical first
	/// strings and "player01@" fifth strings, so the two blocks hold the same 24 names. Adding a
	/// dance to only one block leaves the other prefix's set one short.
	/// </summary>
	public static readonly CCAnimationData DANCE_01_B                       = new CCAnimationData ("dance_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_01");                                     
	public static readonly CCAnimationData DANCE_02_B                       = new CCAnimationData ("dance_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_02");                                     
	public static readonly CCAnimationData DANCE_03_B                       = new CCAnimationData ("dance_03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_03");                                     
	public static readonly CCAnimationData DANCE_04_B                       = new CCAnimationData ("dance_04", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_04");                                     
	public static readonly CCAnimationData DANCE_05_B                       = new CCAnimationData ("dance_05", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_05");                                     
	public static readonly CCAnimationData DANCE_06_B                       = new CCAnimationData ("dance_06", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_06");                                     
	public static readonly CCAnimationData DANCE_07_B                       = new CCAnimationData ("dance_07", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_07");                                     
	public static readonly CCAnimationData DANCE_08_B                       = new CCAnimationData ("dance_08", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_08");                                     
	public static readonly CCAnimationData DANCE_09_01_B                    = new CCAnimationData ("dance_09_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_09_01");                               
	public static readonly CCAnimationData DANCE_09_02_B                    = new CCAnimationData ("dance_09_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_09_02");                               
	public static readonly CCAnimationData DANCE_10_01_B                    = new CCAnimationData ("dance_10_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_10_01");                               
	public static readonly CCAnimationData DANCE_10_02_B                    = new CCAnimationData ("dance_10_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_10_02");                               
	public static readonly CCAnimationData DANCE_11_01_B                    = new CCAnimationData ("dance_11_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_11_01");                               
	public static readonly CCAnimationData DANCE_11_02_B                    = new CCAnimationData ("dance_11_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_11_02");                               
	public static readonly CCAnimationData DANCE_12_01_B                    = new CCAnimationData ("dance_12_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_12_01");                               
	public static readonly CCAnimationData DANCE_12_02_B                    = new CCAnimationData ("dance_12_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_12_02");                               
	public static readonly CCAnimationData DANCE_13_01_B                    = new CCAnimationData ("dance_13_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_13_01");                               
	public static readonly CCAnimationData DANCE_13_02_B                    = new CCAnimationData ("dance_13_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_13_02");                               
	public static readonly CCAnimationData DANCE_14_01_B                    = new CCAnimationData ("dance_14_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_14_01");                               
	public static readonly CCAnimationData DANCE_14_02_B                    = new CCAnimationData ("dance_14_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_14_02");                               
	public static readonly CCAnimationData DANCE_15_01_B                    = new CCAnimationData ("dance_15_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_15_01");                               
	public static readonly CCAnimationData DANCE_15_02_B                    = new CCAnimationData ("dance_15_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_15_02");                               
	public static readonly CCAnimationData DANCE_16_01_B                    = new CCAnimationData ("dance_16_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_16_01");                               
	public static readonly CCAnimationData DANCE_16_02_B                    = new CCAnimationData ("dance_16_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_16_02");                               
	/// <summary>
	/// DANCE_INTER_01 and DANCE_INTER_01_B sit side by side, unlike the numbered dances, which keep
	/// each prefix in its own run. Both pass the first string "dance_inter_01" and differ only in
	/// the fifth string's prefix.
	/// </summary>
	public static readonly CCAnimationData DANCE_INTER_01                   = new CCAnimationData ("dance_inter_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_inter_01");                           
	public static readonly CCAnimationData DANCE_INTER_01_B                 = new CCAnimationData ("dance_inter_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_inter_01");                        
	/// <summary>
	/// There are three end entries, a single one plus _l and _r double variants, each repeated
	/// under "player01@" in the next three fields. Only the prefix in the fifth string separates,
	/// for example, DANCE_END_DOUBLE_L from DANCE_END_DOUBLE_L_B.
	/// </summary>
	public static readonly CCAnimationData DANCE_END_SINGLE                 = new CCAnimationData ("dance_end_single", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_end_single");                      
	public static readonly CCAnimationData DANCE_END_DOUBLE_L               = new CCAnimationData ("dance_end_double_l", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_end_double_l");                   
	public static readonly CCAnimationData DANCE_END_DOUBLE_R               = new CCAnimationData ("dance_end_double_r", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_end_double_r");                   
	public static readonly CCAnimationData DANCE_END_SINGLE_B               = new CCAnimationData ("dance_end_single", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_end_single");                    
	public static readonly CCAnimationData DANCE_END_DOUBLE_L_B             = new CCAnimationData ("dance_end_double_l", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_end_double_l");                 
	public static readonly CCAnimationData DANCE_END_DOUBLE_R_B             = new CCAnimationData ("dance_end_double_r", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@dance_end_double_r");                 
	/// <summary>
	/// Of the four match_lose entries under "player@", only MATCH_LOSE01 has a _B counterpart
	/// (MATCH_LOSE01_B). MATCH_LOSE01_TAO, MATCH_LOSE02 and MATCH_LOSE03 exist under one prefix
	/// only.
	/// </summary>
	public static readonly CCAnimationData MATCH_LOSE01                     = new CCAnimationData ("match_lose01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_lose01");                              
	/// <summary>
	/// The _tao suffix is carried in both the first and the fifth string, so this entry is distinct
	/// from MATCH_LOSE01 on every string it passes.
	/// </summary>
	public static readonly CCAnimationData MATCH_LOSE01_TAO                 = new CCAnimationData ("match_lose01_tao", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_lose01_tao");                      
	public static readonly CCAnimationData MATCH_LOSE02                     = new CCAnimationData ("match_lose02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_lose02");                              
	public static readonly CCAnimationData MATCH_LOSE03                     = new CCAnimationData ("match_lose03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_lose03");                              
	public static readonly CCAnimationData MATCH_LOSE01_B                   = new CCAnimationData ("match_lose01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@match_lose01");                           
	/// <summary>
	/// This is the only "player01@" entry that keeps the match_win_ naming. The _B win entries that
	/// follow drop the match_ part, e.g. WIN_01_B passes "win_01" where the plain MATCH_WIN_001
	/// passes "match_win_001". The plain and _B win sets therefore cannot be matched by first
	/// string.
	/// </summary>
	public static readonly CCAnimationData MATCH_WIN_STANDBY_B              = new CCAnimationData ("match_win_standby", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@match_win_standby");                   
	/// <summary>
	/// MATCH_WIN_001 and MATCH_WIN_002 use three-digit suffixes in both strings; the corresponding
	/// _B fields use two digits.
	/// </summary>
	public static readonly CCAnimationData MATCH_WIN_001                    = new CCAnimationData ("match_win_001", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_win_001");                              
	public static readonly CCAnimationData MATCH_WIN_002                    = new CCAnimationData ("match_win_002", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_win_002");                              
	public static readonly CCAnimationData MATCH_WIN_POSE01                 = new CCAnimationData ("match_win_pose01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_win_pose01");                        
	public static readonly CCAnimationData MATCH_WIN_POSE02                 = new CCAnimationData ("match_win_pose02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_win_pose02");                        
	public static readonly CCAnimationData MATCH_WIN_POSE03                 = new CCAnimationData ("match_win_pose03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_win_pose03");                        
	/// <summary>
	/// This entry shares its first string "match_win_standby" with MATCH_WIN_STANDBY_B. Despite the
	/// standby name, it uses WrapMode.Once, as its _B partner does.
	/// </summary>
	public static readonly CCAnimationData MATCH_WIN_STANDBY                = new CCAnimationData ("match_win_standby", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_win_standby");                      
	/// <summary>
	/// The numbering also differs between sets: "win_01" and "win_02" use two digits, where the
	/// plain entries use "match_win_001" and "match_win_002". Likewise, win_pose01 to win_pose03
	/// line up with match_win_pose01 to match_win_pose03 only once the match_ part is removed.
	/// </summary>
	public static readonly CCAnimationData WIN_01_B                         = new CCAnimationData ("win_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@win_01");                                     
	public static readonly CCAnimationData WIN_02_B                         = new CCAnimationData ("win_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@win_02");                                     
	public static readonly CCAnimationData WIN_POSE01_B                    = new CCAnimationData ("win_pose01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@win_pose01");                               
	public static readonly CCAnimationData WIN_POSE02_B                    = new CCAnimationData ("win_pose02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@win_pose02");                               
	public static readonly CCAnimationData WIN_POSE03_B                    = new CCAnimationData ("win_pose03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@win_pose03");                               
	/// <summary>
	/// WIN_STANDBY_B's first string "win_standby" differs from MATCH_WIN_STANDBY_B's
	/// "match_win_standby", so the "player01@" prefix has two standby-named win entries with
	/// different strings.
	/// </summary>
	public static readonly CCAnimationData WIN_STANDBY_B                   = new CCAnimationData ("win_standby", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@win_standby");                             
	/// <summary>
	/// Four "player@" provocation entries (no suffix, then 01, 02 and 03) are followed by five
	/// "player01@" ones. Each of the first four has a _B partner with the same first string.
	/// </summary>
	public static readonly CCAnimationData MATCH_PROVOCATION               = new CCAnimationData ("match_provocation", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_provocation");                     
	public static readonly CCAnimationData MATCH_PROVOCATION01             = new CCAnimationData ("match_provocation01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_provocation01");               
	public static readonly CCAnimationData MATCH_PROVOCATION02             = new CCAnimationData ("match_provocation02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_provocation02");               
	public static readonly CCAnimationData MATCH_PROVOCATION03             = new CCAnimationData ("match_provocation03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_provocation03");               
	public static readonly CCAnimationData MATCH_PROVOCATION_B             = new CCAnimationData ("match_provocation", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@match_provocation");                  
	public static readonly CCAnimationData MATCH_PROVOCATION01_B           = new CCAnimationData ("match_provocation01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@match_provocation01");            
	public static readonly CCAnimationData MATCH_PROVOCATION02_B           = new CCAnimationData ("match_provocation02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@match_provocation02");            
	public static readonly CCAnimationData MATCH_PROVOCATION03_B           = new CCAnimationData ("match_provocation03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@match_provocation03");            
	/// <summary>
	/// This is the only provocation entry with suffix 04, and it exists under the "player01@"
	/// prefix alone.
	/// </summary>
	public static readonly CCAnimationData MATCH_PROVOCATION04_B           = new CCAnimationData ("match_provocation04", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@match_provocation04");            
	/// <summary>
	/// The plain face_ block starts here. FACE_EXPRESSION01 to FACE_EXPRESSION03, the two eyeblack
	/// entries and FACE_HAPPYLOOK have no _B field. Most entries from FACE_HI onward have a _B
	/// entry with the same first string; the open-eye and zhengmian entries are the exceptions,
	/// because their strings differ.
	/// </summary>
	public static readonly CCAnimationData FACE_EXPRESSION01               = new CCAnimationData ("face_expression01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_expression01");                    
	public static readonly CCAnimationData FACE_EXPRESSION02               = new CCAnimationData ("face_expression02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_expression02");                    
	public static readonly CCAnimationData FACE_EXPRESSION03               = new CCAnimationData ("face_expression03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_expression03");                    
	/// <summary>
	/// Both strings keep the uppercase "V01", unlike the lowercase names elsewhere. Any lookup that
	/// compares strings exactly needs "face_eyeblack_left_V01" written as it is here, and likewise
	/// for the right-side entry.
	/// </summary>
	public static readonly CCAnimationData FACE_EYEBLACK_LEFT_V01          = new CCAnimationData ("face_eyeblack_left_V01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_eyeblack_left_V01");              
	public static readonly CCAnimationData FACE_EYEBLACK_RIGHT_V01         = new CCAnimationData ("face_eyeblack_right_V01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_eyeblack_right_V01");            
	public static readonly CCAnimationData FACE_HAPPYLOOK                  = new CCAnimationData ("face_happylook", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_happylook");                            
	public static readonly CCAnimationData FACE_HI                         = new CCAnimationData ("face_hi", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_hi");                                       
	public static readonly CCAnimationData FACE_LOOK                       = new CCAnimationData ("face_look", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_look");                                    
	public static readonly CCAnimationData FACE_NO                         = new CCAnimationData ("face_no", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_no");                                        
	public static readonly CCAnimationData FACE_NOD                        = new CCAnimationData ("face_nod", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_nod");                                      
	/// <summary>
	/// Like the _B openeye pair, this field and the next share the fifth string
	/// "player@face_open_eye_V03" and differ only by _close and _open on the first string. The
	/// spelling also differs from the _B pair: "face_open_eye_V03" here against "face_openeye"
	/// there.
	/// </summary>
	public static readonly CCAnimationData FACE_OPEN_EYE_V03_CLOSE         = new CCAnimationData ("face_open_eye_V03_close", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_open_eye_V03");                   
	public static readonly CCAnimationData FACE_OPEN_EYE_V03_OPEN          = new CCAnimationData ("face_open_eye_V03_open", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_open_eye_V03");                    
	public static readonly CCAnimationData FACE_PAIN                       = new CCAnimationData ("face_pain", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_pain");                                    
	public static readonly CCAnimationData FACE_PERFUME                    = new CCAnimationData ("face_perfume", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_perfume");                                
	public static readonly CCAnimationData FACE_SEE                        = new CCAnimationData ("face_see", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_see");                                      
	public static readonly CCAnimationData FACE_SING                       = new CCAnimationData ("face_sing", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_sing");                                    
	public static readonly CCAnimationData FACE_STANDBY                    = new CCAnimationData ("face_standby", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_standby");                               
	public static readonly CCAnimationData FACE_STOP                       = new CCAnimationData ("face_stop", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_stop");                                     
	/// <summary>
	/// This is the plain counterpart of the _B zhengmian pair, but it is a single entry: the first
	/// string "face_zhengmian" has no _down or _up. Separate fields for each direction exist only
	/// under "player01@".
	/// </summary>
	public static readonly CCAnimationData FACE_ZHENGMIAN                  = new CCAnimationData ("face_zhengmian", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@face_zhengmian");                           
	/// <summary>
	/// The six salon_ entries exist only under "player@". SALON_STANDBY_01 and SALON_STANDBY_02 use
	/// WrapMode.Once; of the standby-named entries, only COM_STANDBY and DU_STANDBY_B loop.
	/// </summary>
	public static readonly CCAnimationData SALON_MIRROR_01                 = new CCAnimationData ("salon_mirror_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@salon_mirror_01");                        
	public static readonly CCAnimationData SALON_MIRROR_02                 = new CCAnimationData ("salon_mirror_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@salon_mirror_02");                        
	public static readonly CCAnimationData SALON_SMILE                     = new CCAnimationData ("salon_smile", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@salon_smile");                                
	public static readonly CCAnimationData SALON_STANDBY_01                = new CCAnimationData ("salon_standby_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@salon_standby_01");                     
	public static readonly CCAnimationData SALON_STANDBY_02                = new CCAnimationData ("salon_standby_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@salon_standby_02");                     
	public static readonly CCAnimationData SALON_WIN                       = new CCAnimationData ("salon_win", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@salon_win");                                    
	/// <summary>
	/// PHOTO_01_B to PHOTO_04_B exist only with the "player01@" prefix. PHOTO_DANCE and
	/// PHOTO_DANCE_B, declared further down, form a regular pair under both prefixes.
	/// </summary>
	public static readonly CCAnimationData PHOTO_01_B                      = new CCAnimationData ("photo_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@photo_01");                                   
	public static readonly CCAnimationData PHOTO_02_B                      = new CCAnimationData ("photo_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@photo_02");                                   
	public static readonly CCAnimationData PHOTO_03_B                      = new CCAnimationData ("photo_03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@photo_03");                                   
	public static readonly CCAnimationData PHOTO_04_B                      = new CCAnimationData ("photo_04", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@photo_04");                                   
	/// <summary>
	/// DANCE_IN01 and DANCE_IN02 are "player@" only and are distinct from DANCE_INTER_01, because
	/// "dance_in01" and "dance_inter_01" are different first strings.
	/// </summary>
	public static readonly CCAnimationData DANCE_IN01                      = new CCAnimationData ("dance_in01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_in01");                                  
	public static readonly CCAnimationData DANCE_IN02                      = new CCAnimationData ("dance_in02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@dance_in02");                                  
	/// <summary>
	/// The body_ entries switch the fifth string's prefix to "viewer@", so body_01 to body_06 are
	/// tied to a different prefix from every player entry. Their first strings keep the same plain
	/// form, and none has a _B counterpart.
	/// </summary>
	public static readonly CCAnimationData BODY_01                         = new CCAnimationData ("body_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "viewer@body_01");                                      
	public static readonly CCAnimationData BODY_02                         = new CCAnimationData ("body_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "viewer@body_02");                                      
	public static readonly CCAnimationData BODY_03                         = new CCAnimationData ("body_03", string.Empty, UnityEngine.WrapMode.Once, 0f, "viewer@body_03");                                      
	public static readonly CCAnimationData BODY_04                         = new CCAnimationData ("body_04", string.Empty, UnityEngine.WrapMode.Once, 0f, "viewer@body_04");                                      
	public static readonly CCAnimationData BODY_05                         = new CCAnimationData ("body_05", string.Empty, UnityEngine.WrapMode.Once, 0f, "viewer@body_05");                                      
	public static readonly CCAnimationData BODY_06                         = new CCAnimationData ("body_06", string.Empty, UnityEngine.WrapMode.Once, 0f, "viewer@body_06");                                      
	/// <summary>
	/// DANCE_START is the only entry with the "camera@" prefix. It still uses the same constructor
	/// shape as the others: string.Empty, WrapMode.Once and 0f.
	/// </summary>
	public static readonly CCAnimationData DANCE_START                     = new CCAnimationData ("dance_start", string.Empty, UnityEngine.WrapMode.Once, 0f, "camera@dance_start");                              
	/// <summary>
	/// The "player01@" du_ set uses the first strings du_bottom, du_no, du_ok, du_shose, du_standby
	/// and du_top. None of these appear among the "player@" du_ entries at the top of the class.
	/// </summary>
	public static readonly CCAnimationData DU_BOTTOM_B                     = new CCAnimationData ("du_bottom", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@du_bottom");                             
	public static readonly CCAnimationData DU_NO_B                         = new CCAnimationData ("du_no", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@du_no");                                       
	public static readonly CCAnimationData DU_OK_B                         = new CCAnimationData ("du_ok", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@du_ok");                                       
	public static readonly CCAnimationData DU_SHOSE_B                      = new CCAnimationData ("du_shose", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@du_shose");                                   
	/// <summary>
	/// This entry uses WrapMode.Loop, while every other du_ entry uses Once. Under Unity's Loop
	/// mode the clip keeps restarting rather than ending by itself.
	/// </summary>
	public static readonly CCAnimationData DU_STANDBY_B                    = new CCAnimationData ("du_standby", string.Empty, UnityEngine.WrapMode.Loop, 0f, "player01@du_standby");                                 
	public static readonly CCAnimationData DU_TOP_B                        = new CCAnimationData ("du_top", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@du_top");                                     
	/// <summary>
	/// There are four study_ entries (rotate, leg, jump and hand), followed by the same four in the
	/// same order under "player01@", each with the same first string as its plain partner.
	/// </summary>
	public static readonly CCAnimationData STUDY_ROTATE                    = new CCAnimationData ("study_rotate", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@study_rotate");                               
	public static readonly CCAnimationData STUDY_LEG                       = new CCAnimationData ("study_leg", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@study_leg");                                     
	public static readonly CCAnimationData STUDY_JUMP                      = new CCAnimationData ("study_jump", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@study_jump");                                   
	public static readonly CCAnimationData STUDY_HAND                      = new CCAnimationData ("study_hand", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@study_hand");                                    
	public static readonly CCAnimationData STUDY_ROTATE_B                  = new CCAnimationData ("study_rotate", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@study_rotate");                             
	public static readonly CCAnimationData STUDY_LEG_B                     = new CCAnimationData ("study_leg", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@study_leg");                                   
	public static readonly CCAnimationData STUDY_JUMP_B                    = new CCAnimationData ("study_jump", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@study_jump");                                 
	public static readonly CCAnimationData STUDY_HAND_B                    = new CCAnimationData ("study_hand", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@study_hand");                                  
	/// <summary>
	/// The entries match_pose01 to match_pose03 and match_standby exist under "player@" only. They
	/// are separate names from com_pose01 to com_pose03 and match_win_pose01 to match_win_pose03,
	/// even though the suffixes repeat.
	/// </summary>
	public static readonly CCAnimationData MATCH_POSE01                    = new CCAnimationData ("match_pose01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_pose01");                                
	public static readonly CCAnimationData MATCH_POSE02                    = new CCAnimationData ("match_pose02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_pose02");                                
	public static readonly CCAnimationData MATCH_POSE03                    = new CCAnimationData ("match_pose03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_pose03");                                
	public static readonly CCAnimationData MATCH_STANDBY                   = new CCAnimationData ("match_standby", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@match_standby");                              
	/// <summary>
	/// PHOTO_DANCE and PHOTO_DANCE_B share the first string "photo_dance" and differ only in the
	/// fifth string's prefix.
	/// </summary>
	public static readonly CCAnimationData PHOTO_DANCE                     = new CCAnimationData ("photo_dance", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@photo_dance");                                 
	public static readonly CCAnimationData PHOTO_DANCE_B                   = new CCAnimationData ("photo_dance", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@photo_dance");                              
	/// <summary>
	/// There are two end sequences, end01 and end02, each with three numbered entries and one
	/// _position entry under "player@". They are mirrored entry for entry by the _B block starting
	/// at END01_01_B.
	/// </summary>
	public static readonly CCAnimationData END01_01                        = new CCAnimationData ("end01_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@end01_01");                                      
	public static readonly CCAnimationData END01_02                        = new CCAnimationData ("end01_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@end01_02");                                      
	public static readonly CCAnimationData END01_03                        = new CCAnimationData ("end01_03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@end01_03");                                      
	public static readonly CCAnimationData END02_01                        = new CCAnimationData ("end02_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@end02_01");                                      
	public static readonly CCAnimationData END02_02                        = new CCAnimationData ("end02_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@end02_02");                                      
	public static readonly CCAnimationData END02_03                        = new CCAnimationData ("end02_03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@end02_03");                                      
	/// <summary>
	/// The _position entries are declared after all six numbered ones rather than next to their own
	/// sequence, and the _B block keeps the same order.
	/// </summary>
	public static readonly CCAnimationData END01_POSITION                  = new CCAnimationData ("end01_position", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@end01_position");                           
	public static readonly CCAnimationData END02_POSITION                  = new CCAnimationData ("end02_position", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@end02_position");                           
	public static readonly CCAnimationData END01_01_B                      = new CCAnimationData ("end01_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@end01_01");                                   
	public static readonly CCAnimationData END01_02_B                      = new CCAnimationData ("end01_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@end01_02");                                   
	public static readonly CCAnimationData END01_03_B                      = new CCAnimationData ("end01_03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@end01_03");                                   
	public static readonly CCAnimationData END02_01_B                      = new CCAnimationData ("end02_01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@end02_01");                                   
	public static readonly CCAnimationData END02_02_B                      = new CCAnimationData ("end02_02", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@end02_02");                                   
	public static readonly CCAnimationData END02_03_B                      = new CCAnimationData ("end02_03", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@end02_03");                                   
	public static readonly CCAnimationData END01_POSITION_B                = new CCAnimationData ("end01_position", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@end01_position");                        
	public static readonly CCAnimationData END02_POSITION_B                = new CCAnimationData ("end02_position", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@end02_position");                        
	/// <summary>
	/// show_standby and show_pose exist only under "player01@". SHOW_STANDBY_B uses WrapMode.Once
	/// despite its standby name.
	/// </summary>
	public static readonly CCAnimationData SHOW_STANDBY_B                  = new CCAnimationData ("show_standby", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@show_standby");                             
	public static readonly CCAnimationData SHOW_POSE_B                     = new CCAnimationData ("show_pose", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@show_pose");                                  
	/// <summary>
	/// The field name ends in _B_B: the first string already ends in _b ("intro_in_b"), and _B
	/// marks the "player01@" prefix as elsewhere. INTRO_SAY_B_B follows the same naming.
	/// </summary>
	public static readonly CCAnimationData INTRO_IN_B_B                    = new CCAnimationData ("intro_in_b", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@intro_in_b");                               
	public static readonly CCAnimationData INTRO_SAY_B_B                   = new CCAnimationData ("intro_say_b", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@intro_say_b");                             
	/// <summary>
	/// The plain "player@" intro entry passes "intro_say" without the _b ending, so it does not
	/// share a first string with INTRO_SAY_B_B.
	/// </summary>
	public static readonly CCAnimationData INTRO_SAY                       = new CCAnimationData ("intro_say", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@intro_say");                                    
	/// <summary>
	/// This is a looping entry. map_stand exists only under "player01@"; the plain MAP_STANDBY
	/// below uses a different first string ("map_standby") and WrapMode.Once.
	/// </summary>
	public static readonly CCAnimationData MAP_STAND_B                    = new CCAnimationData ("map_stand", string.Empty, UnityEngine.WrapMode.Loop, 0f, "player01@map_stand");                                  
	/// <summary>
	/// MAP_CHOOSE_B and MAP_CHOOSE form a pair with the matching first string "map_choose", and
	/// both use WrapMode.Loop.
	/// </summary>
	public static readonly CCAnimationData MAP_CHOOSE_B                   = new CCAnimationData ("map_choose", string.Empty, UnityEngine.WrapMode.Loop, 0f, "player01@map_choose");                                  
	public static readonly CCAnimationData MAP_CHOOSE                     = new CCAnimationData ("map_choose", string.Empty, UnityEngine.WrapMode.Loop, 0f, "player@map_choose");                                    
	public static readonly CCAnimationData MAP_STANDBY                     = new CCAnimationData ("map_standby", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@map_standby");                                 
	/// <summary>
	/// map_talk01 exists only under "player@" and uses WrapMode.Once.
	/// </summary>
	public static readonly CCAnimationData MAP_TALK01                      = new CCAnimationData ("map_talk01", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@map_talk01");                                  
	/// <summary>
	/// The clinic_ok pair uses WrapMode.Once, while the clinic_ok_stand pair loops, under both
	/// prefixes. Since static field initializers run in declaration order, these four are the last
	/// entries created when the class initializes.
	/// </summary>
	public static readonly CCAnimationData CLINIC_OK                       = new CCAnimationData ("clinic_ok", string.Empty, UnityEngine.WrapMode.Once, 0f, "player@clinic_ok");                                    
	public static readonly CCAnimationData CLINIC_OK_STAND                 = new CCAnimationData ("clinic_ok_stand", string.Empty, UnityEngine.WrapMode.Loop, 0f, "player@clinic_ok_stand");                                
	public static readonly CCAnimationData CLINIC_OK_B                     = new CCAnimationData ("clinic_ok", string.Empty, UnityEngine.WrapMode.Once, 0f, "player01@clinic_ok");                                 
	public static readonly CCAnimationData CLINIC_OK_STAND_B               = new CCAnimationData ("clinic_ok_stand", string.Empty, UnityEngine.WrapMode.Loop, 0f, "player01@clinic_ok_stand");                              
}
