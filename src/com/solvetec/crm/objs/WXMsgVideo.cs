	/*
	 * Represents a video message. Thumbnail width and height and the length attribute are pulled
	 * from Content by plain text search rather than XML parsing, and play_data holds the playable
	 * bytes until clean drops them.
	 */
	using System;
	using com.solvetec.crm.utils;
	using Newtonsoft.Json.Linq;
	namespace com.solvetec.crm.objs
	{
		public class WXMsgVideo : WXMsgImage
		{
			//构造视频消息。

			public WXMsgVideo() : base()
			{
				mType=WXMsgDefine.WX_M_VIDEO;
			}

            /// <summary>
            /// get() must run after base(jo) so that Content is filled. The length scan that
            /// follows is not inside get's try, so it needs Content to be non-null.
            /// </summary>
            public WXMsgVideo(JObject jo) : base(jo)
            {
                mType = WXMsgDefine.WX_M_VIDEO;
                get();
                //提取消息中的长度参数。length
                string s = Content;
                string head="length=\"";
                // For Content containing length="1234", the head is 8 characters long: the closing
                // quote is searched from start+9 and the substring from start+8 yields "1234". A
                // match at position 0 is ignored because of start>0.
                int start = s.IndexOf(head);
                string ss = "";
                if(start>0){
                    int to = s.IndexOf('\"',start+head.Length+1);
                    if(to>0){
                        ss = s.Substring(start+head.Length,to-start-head.Length);
                    }
                }
                if(ss!=null &&ss.Length>0){
                    try {
                        // A value that is not a number leaves length at 0.
                        length = Int32.Parse(ss);
                    } catch (Exception){

                    }
                }
            }
    
    

			//播放数据。
			public byte[] play_data{get;set;}
			public int length{get;set;}

			/**
			 * 从content中分析出视频的大小。
			 * 视频的结构
			 */
			private void get(){
				// Uses the same quote-scan as the length lookup. Any exception, such as a null
				// Content or a value that is not a number, sets ImgWidth to 320 and length to 240;
				// a height parsed before the failure is kept.
				string result = Content;
				try{
					//cdnthumbwidth="144" cdnthumbheight="192" 
					string head="cdnthumbwidth=\"";
					int from=result.IndexOf(head);
					if(from>0){
						int to = result.IndexOf('"',from+head.Length+1);
						if(to>0){
							ImgWidth = Convert.ToInt32(result.Substring(from+head.Length,to-from-head.Length));
						}
					}
					head="cdnthumbheight=\"";
					from=result.IndexOf(head);
					if(from>0){
						int to = result.IndexOf('"',from+head.Length+1);
						if(to>0){
							ImgHeight = Convert.ToInt32(result.Substring(from+head.Length,to-from-head.Length));
						}
					}
				}catch(Exception ){
					ImgWidth=320;
					length=240;
				}		
			}

			protected override void clean(){
				//视频数据。
				base.clean ();
				// clean video data.
				play_data = null;
			}
		}
	}
