/*
 * Builds one table of 58 text emoticon codes such as /::), each tied to a label and to a PNG named
 * smiley_0 to smiley_57 in the smiley subfolder of the resource root. The constructor loads every
 * image once through EmojiItem. It files each under the same key in three stores: the item
 * dictionary, a key-to-path dictionary and a 32x32 ImageList, so list index N holds smiley_N.
 * inst() builds the table on first use and returns the same object after that. The public lookups
 * only read the table; they return null for an unknown key, except getItem, which throws.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using com.ax.utils;
using com.solvetec.crm.util;
using com.solvetec.crm.utils;

/**
 *微信发送存储其他表情资料
 * 
 *
 * 
 *  http://www.jikexueyuan.com/course/1079_13.html?ss=2
 * 
 *  微信编码列表
 * 
 */

namespace com.solvetec.crm.util
{
   /// <summary>
   /// The constructor is protected, so outside code reaches the shared table through inst(). inst()
   /// always constructs this exact class, not a subclass.
   /// </summary>
   public class BaseEmoji
   {
       //-------------------------------------------
       //  原始表情
       //-------------------------------------------
       private ImageList mEmojiImg = new ImageList();
       /// <summary>
       /// Folder holding the smiley PNGs, set once in the constructor. Every image path below is
       /// this prefix plus smiley_N.PNG.
       /// </summary>
       private String STR_IMG_RES = null;
       /// <summary>
       /// Key to loaded item. The default string comparer is ordinal and case-sensitive, so /::D
       /// and /::d are two separate entries.
       /// </summary>
       private Dictionary<String, EmojiItem> mEmoji = new Dictionary<string, EmojiItem>();
       /// <summary>
       /// Key to full image path, holding the same path given to each EmojiItem, so getFileName can
       /// answer without touching the image.
       /// </summary>
       private Dictionary<String,String> mFileMap = new Dictionary<string, string>();

       /// <summary>
       /// Sets the size, depth and transparent colour before anything is added. ImageList stores
       /// every added image at this 32x32 size.
       /// </summary>
       private void initImg()
       {
           mEmojiImg.ImageSize = new System.Drawing.Size(32, 32);
           mEmojiImg.ColorDepth = ColorDepth.Depth32Bit;
           mEmojiImg.TransparentColor = Color.FromArgb(255, 0, 255);  
       }


       protected BaseEmoji()
       {

           // Runs first so the ImageList settings are already in place before the first Images.Add
           // below.
           initImg();

           // Plain concatenation with no separator inserted between the root and smiley, so the
           // root value has to end with one for the file paths to resolve.
           STR_IMG_RES = WXConfig.RESOURCE_ROOT_DIR + "smiley\\";

           //微笑
           String strKey = @"/::~"; 
           // The /::~ value set just above is overwritten here. The first entry, index 0, is
           // therefore keyed /::), and /::~ is used by the next block.
           strKey = @"/::)"; 
           // EmojiItem reads the PNG from disk at once. If the file is missing or not an image,
           // the exception leaves this constructor, inst() throws, and THE_EMOJI stays null so the
           // next call tries again.
           EmojiItem e = new EmojiItem(strKey, "微笑", STR_IMG_RES + "smiley_0.PNG");
           // Dictionary.Add throws ArgumentException on a repeated key, so every strKey in this
           // constructor has to be distinct or construction stops partway.
           mEmoji.Add(strKey, e);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_0.PNG");
           // As the first image added, this one sits at ImageList index 0. Each later block
           // appends, so index N matches smiley_N.PNG only while the block order is kept.
           mEmojiImg.Images.Add(strKey,e.img );

           //撇嘴
           strKey = @"/::~";
           // Takes /::~, so that code maps to smiley_1.PNG at ImageList index 1.
           e = new EmojiItem(strKey, "撇嘴", STR_IMG_RES + "smiley_1.PNG");
           mEmoji.Add(strKey, e);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_1.PNG");
           mEmojiImg.Images.Add(strKey, e.img);
           //色
           strKey = @"/::B";
           e = new EmojiItem(strKey, "色", STR_IMG_RES + "smiley_2.PNG");
           mEmoji.Add(strKey, e);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_2.PNG");
           mEmojiImg.Images.Add(strKey, e.img);
           //发呆
           strKey = @"/::|";
           // The vertical bar is part of the key. Keys are stored and matched exactly as written,
           // with no escaping or normalising.
           e = new EmojiItem(strKey, "发呆", STR_IMG_RES + "smiley_3.PNG");
           mEmoji.Add(strKey, e);
           // From here on, the ImageList is filled before mFileMap. The three stores are
           // independent, so this order change has no effect.
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_3.PNG");
           //得意

           strKey =  @"/:8-)";
           
           e = new EmojiItem(strKey, "得意", STR_IMG_RES + "smiley_4.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
            mFileMap.Add(strKey, STR_IMG_RES + "smiley_4.PNG");
           //流泪
                              
           strKey = @"/::<";
           e = new EmojiItem(strKey, "流泪", STR_IMG_RES + "smiley_5.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
            mFileMap.Add(strKey, STR_IMG_RES + "smiley_5.PNG");
           //害羞
           strKey =@"/::$";
           e = new EmojiItem(strKey, "害羞", STR_IMG_RES + "smiley_6.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_6.PNG");
           //闭嘴
           strKey = @"/::X";
           e = new EmojiItem(strKey, "闭嘴", STR_IMG_RES + "smiley_7.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_7.PNG");
           //睡
           strKey =  @"/::Z";
           e = new EmojiItem(strKey, "睡", STR_IMG_RES + "smiley_8.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_8.PNG");
           //大哭
           strKey = @"/::'(";
           // Inside a verbatim string, the apostrophe in /::'( is literal; only a double quote
           // would need doubling.
           e = new EmojiItem(strKey, "大哭", STR_IMG_RES + "smiley_9.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_9.PNG");
           //尴尬
           strKey = @"/::-|";
           // /::-| and /::| at index 3 are separate keys. Exact string match is the only thing
           // that tells them apart.
           e = new EmojiItem(strKey, "尴尬", STR_IMG_RES + "smiley_10.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_10.PNG");
           //发怒
           strKey =@"/::@";
           e = new EmojiItem(strKey, "发怒", STR_IMG_RES + "smiley_11.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_11.PNG");
           //调皮
           strKey = @"/::P";
           e = new EmojiItem(strKey, "调皮", STR_IMG_RES + "smiley_12.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_12.PNG");
           //呲牙
           strKey = @"/::D";
           e = new EmojiItem(strKey, "呲牙", STR_IMG_RES + "smiley_13.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_13.PNG");
           //惊讶
           strKey = @"/::O";
           e = new EmojiItem(strKey, "惊讶", STR_IMG_RES + "smiley_14.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_14.PNG");
           //难过 
           strKey = @"/::(";
           e = new EmojiItem(strKey, "难过", STR_IMG_RES + "smiley_15.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_15.PNG");
           //酷
           strKey = @"/::+";
           e = new EmojiItem(strKey, "酷", STR_IMG_RES + "smiley_16.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_16.PNG");
           //冷汗
           strKey = @"/:--b";
           e = new EmojiItem(strKey, "冷汗", STR_IMG_RES + "smiley_17.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_17.PNG");
           //抓狂
           strKey = @"/::Q";
           e = new EmojiItem(strKey, "抓狂", STR_IMG_RES + "smiley_18.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_18.PNG");
           //吐
           strKey = @"/::T";
           e = new EmojiItem(strKey, "吐", STR_IMG_RES + "smiley_19.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_19.PNG");

           //偷笑
           strKey = @"/:,@P";
           e = new EmojiItem(strKey, "偷笑", STR_IMG_RES + "smiley_20.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_20.PNG");
           //可爱 
           strKey =  @"/:,@-D";
           e = new EmojiItem(strKey, "可爱", STR_IMG_RES + "smiley_21.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_21.PNG");
           //白眼
           strKey = @"/::d";
           // /::d differs from /::D at index 13 only by case. Both entries survive in the two
           // dictionaries because their comparer is case-sensitive.
           e = new EmojiItem(strKey, "白眼", STR_IMG_RES + "smiley_22.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_22.PNG");
           //傲慢  	
           strKey = @"/:,@o";
           e = new EmojiItem(strKey, "傲慢", STR_IMG_RES + "smiley_23.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_23.PNG");
           //饥饿
           strKey =  @"/::g";
           e = new EmojiItem(strKey, "饥饿", STR_IMG_RES + "smiley_24.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_24.PNG");
           //困
           strKey = @"/:|-)";
           e = new EmojiItem(strKey, "困", STR_IMG_RES + "smiley_25.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_25.PNG");
           //惊恐 	
           strKey = @"/::!";
           // /::! at index 26 is distinct from /:,@! at index 36 and /:!!! at index 37. Lookups
           // here never match part of a key.
           e = new EmojiItem(strKey, "惊恐", STR_IMG_RES + "smiley_26.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_26.PNG");
           //流汗
           strKey = @"/::L";
           e = new EmojiItem(strKey, "流汗", STR_IMG_RES + "smiley_27.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_27.PNG");
           //憨笑 	
           strKey = @"/::>";
           e = new EmojiItem(strKey, "憨笑", STR_IMG_RES + "smiley_28.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_28.PNG");
           //大兵 	
           strKey = @"/::,@";
           // /::,@ differs from the /:,@ family (/:,@P, /:,@-D, /:,@o and others) by its extra
           // colon, so they are separate keys.
           e = new EmojiItem(strKey, "大兵", STR_IMG_RES + "smiley_29.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_29.PNG");
           //奋斗
           strKey = @"/:,@f";
           e = new EmojiItem(strKey, "奋斗", STR_IMG_RES + "smiley_30.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_30.PNG");
           //咒骂 	
           strKey = @"/::-S";
           e = new EmojiItem(strKey, "咒骂", STR_IMG_RES + "smiley_31.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_31.PNG");
           //疑问 	
           strKey =@"/:?";
           e = new EmojiItem(strKey, "疑问", STR_IMG_RES + "smiley_32.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_32.PNG");
           //嘘...
           strKey = @"/:,@x";
           // The three dots belong to the label itself; mTips keeps the label unchanged.
           e = new EmojiItem(strKey, "嘘...", STR_IMG_RES + "smiley_33.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_33.PNG");
           //晕 	
           strKey = @"/:,@@";
           e = new EmojiItem(strKey, "晕", STR_IMG_RES + "smiley_34.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_34.PNG");
           //折磨 	
           strKey = @"/::8";
           // /::8 is index 35. /:8-) at index 4 and /:8* at index 54 share the digit but not the
           // key.
           e = new EmojiItem(strKey, "折磨", STR_IMG_RES + "smiley_35.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_35.PNG");
           //衰
           strKey = @"/:,@!";
           e = new EmojiItem(strKey, "衰", STR_IMG_RES + "smiley_36.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_36.PNG");
           //骷髅  	
           strKey = @"/:!!!";
           e = new EmojiItem(strKey, "骷髅", STR_IMG_RES + "smiley_37.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_37.PNG");
           //敲打
           strKey = @"/:xx";
           e = new EmojiItem(strKey, "敲打", STR_IMG_RES + "smiley_38.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_38.PNG");
           //再见  	
           strKey = @"/:bye";
           e = new EmojiItem(strKey, "再见", STR_IMG_RES + "smiley_39.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_39.PNG");
           //察汗
           strKey = @"/:wipe";
           e = new EmojiItem(strKey, "察汗", STR_IMG_RES + "smiley_40.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_40.PNG");
           //抠鼻 	
           strKey =  @"/:dig";
           e = new EmojiItem(strKey, "抠鼻", STR_IMG_RES + "smiley_41.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_41.PNG");
           //鼓掌 	
           strKey = @"/:handclap";
           e = new EmojiItem(strKey, "鼓掌", STR_IMG_RES + "smiley_42.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_42.PNG");
           //糟大了
           strKey = @"/:&-(";
           // The ampersand is kept as a plain character, both in the dictionary key and in the
           // ImageList key.
           e = new EmojiItem(strKey, "糟大了", STR_IMG_RES + "smiley_43.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_43.PNG");
           //坏笑 	
           strKey = @"/:B-)";
           e = new EmojiItem(strKey, "坏笑", STR_IMG_RES + "smiley_44.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_44.PNG");
           //左哼哼	
           strKey = @"/:<@";
           e = new EmojiItem(strKey, "左哼哼", STR_IMG_RES + "smiley_45.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_45.PNG");
           //右哼哼 	
           strKey = @"/:@>";
           e = new EmojiItem(strKey, "右哼哼", STR_IMG_RES + "smiley_46.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_46.PNG");
           //哈欠 	
           strKey = @"/::-O";
           // /::-O at index 47 and /::O at index 14 differ only by the hyphen, so each one
           // resolves to its own image.
           e = new EmojiItem(strKey, "哈欠", STR_IMG_RES + "smiley_47.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_47.PNG");
           //鄙视
           strKey = @"/:>-|";
           e = new EmojiItem(strKey, "鄙视", STR_IMG_RES + "smiley_48.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_48.PNG");
           //委屈
           strKey = @"/:P-(";
           e = new EmojiItem(strKey, "委屈", STR_IMG_RES + "smiley_49.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_49.PNG");
           //快哭了
           strKey =@"/::'|";
           e = new EmojiItem(strKey, "快哭了", STR_IMG_RES + "smiley_50.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_50.PNG");
           //阴险
           strKey = @"/:X-)";
           e = new EmojiItem(strKey, "阴险", STR_IMG_RES + "smiley_51.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_51.PNG");
           //亲亲
           strKey =  @"/::*";
           e = new EmojiItem(strKey, "亲亲", STR_IMG_RES + "smiley_52.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_52.PNG");
           //吓
           strKey =  @"/:@x";
           // /:@x at index 53 and /:,@x at index 33 differ only by the comma.
           e = new EmojiItem(strKey, "吓", STR_IMG_RES + "smiley_53.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_53.PNG");
           //可怜
           strKey = @"/:8*";
           e = new EmojiItem(strKey, "可怜", STR_IMG_RES + "smiley_54.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_54.PNG");
           //菜刀
           strKey =@"/:pd";
           e = new EmojiItem(strKey, "菜刀", STR_IMG_RES + "smiley_55.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_55.PNG");
           //西瓜	
           strKey =  @"/:<W>";
           // The angle brackets are part of the stored key /:<W>.
           e = new EmojiItem(strKey, "西瓜", STR_IMG_RES + "smiley_56.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_56.PNG");
           //啤酒 	
           strKey = @"/:beer";
           // Last entry, at ImageList index 57, which brings the table to 58 items, smiley_0
           // through smiley_57.
           e = new EmojiItem(strKey, "啤酒", STR_IMG_RES + "smiley_57.PNG");
           mEmoji.Add(strKey, e);
           mEmojiImg.Images.Add(strKey, e.img);
           mFileMap.Add(strKey, STR_IMG_RES + "smiley_57.PNG");

       }

       /// <summary>
       /// The first call pays for loading all 58 PNGs from disk; later calls just return THE_EMOJI.
       /// </summary>
       public static BaseEmoji inst()
       {
           if (THE_EMOJI == null)
               THE_EMOJI = new BaseEmoji();
           return THE_EMOJI;
       }

       /// <summary>
       /// Returns the shared ImageList itself, so a control using it can reach each image by key,
       /// or by index N for smiley_N.
       /// </summary>
       public ImageList imgList
       {
           get {
              return mEmojiImg;
           }
       }

       /// <summary>
       /// Returns null for an unknown key, but a null key makes ContainsKey throw
       /// ArgumentNullException. The Image returned is the one instance loaded in the constructor,
       /// shared by every caller.
       /// </summary>
       public Image get(String key)
       {
           if(!mEmoji.ContainsKey(key))
               return null;
           return mEmoji[key].mImg;
       }

       /// <summary>
       /// Same null-for-unknown rule as get, but it reads the path map. For example, /::) gives the
       /// smiley folder plus smiley_0.PNG.
       /// </summary>
       public String getFileName(String key)
       {
           if(mFileMap.ContainsKey(key))
               return mFileMap[key];
           else
               return null;
       }

       /// <summary>
       /// Unlike get and getFileName, no ContainsKey check comes first, so an unknown key throws
       /// KeyNotFoundException.
       /// </summary>
       public EmojiItem getItem(String key)
       {
            return mEmoji[key];
       }

       /// <summary>
       /// Returns the dictionary's key view over all 58 codes. The table is private and filled only
       /// by the constructor, so the view never changes afterwards.
       /// </summary>
       public Dictionary<String,EmojiItem>.KeyCollection getKeys()
       {
           return mEmoji.Keys;
       }

       /// <summary>
       /// Derives the executable's folder by cutting the first command-line argument at its last
       /// backslash, so C:\app\crm.exe gives C:\app. With no arguments, no backslash, or a
       /// backslash only at position 0, it falls back to the current directory.
       /// </summary>
       private String getPath()
       {
           String strReturn = System.Environment.CurrentDirectory;

           String[] str = System.Environment.GetCommandLineArgs();
           if (str == null || str.Length == 0)
               return strReturn;
           int nIndex = str[0].LastIndexOf("\\");
           if (nIndex > 0)
           {
               strReturn = str[0].Substring(0, nIndex);
               return strReturn;
           }
           else
               return strReturn;
       }

       /// <summary>
       /// Cached instance for inst(). It stays null until a construction finishes without throwing.
       /// </summary>
       private static BaseEmoji THE_EMOJI = null;
   } 

}
