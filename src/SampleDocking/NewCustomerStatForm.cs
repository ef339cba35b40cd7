/*
 * Builds a report form that filters customers by registration dates, department, user, province,
 * city, status and customer property, asks CustomerDB.searchStat for one total per year, month or
 * day, and shows the totals in a grid and a ZedGraph chart. The constructor fills a
 * parent-to-children group map, binds the filter combo boxes to lists that start with a
 * placeholder entry, then runs search once. search reads the current selections and widens a
 * chosen department to all its descendants. It reuses one result list that the grid is bound to,
 * turns each packed period key into a display name, and draws bars or a line. Changing the
 * department or province rebuilds the user or city box, and the link labels only set the two date
 * pickers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using SampleDocking;
using com.solvetec.crm.util;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace SampleDocking
{
		public class NewCustomerStatForm : Form
		{
			/// <summary>
			/// Result rows from searchStat; created on the first search and cleared on later ones,
			/// and bound as the grid's DataSource, so DataBindingComplete walks this same list to
			/// colour rows.
			/// </summary>
			private System.Collections.Generic.List<CustomerGraphInfo> list=null;
			
			/// <summary>
			/// Created in the constructor before search runs, and used only to call searchStat with
			/// the filters and the result list.
			/// </summary>
			private CustomerDB db;
          

			//store the groups 
			UserGroupDB groupDB=new UserGroupDB();
			/// <summary>
			/// Maps each parent_id to the list of its direct children; getGroupList only ever adds
			/// to it, so calling it a second time would append every group again under its parent.
			/// </summary>
			public Hashtable map=new Hashtable();
			//hold group list for combo box
			List<UserGroupInfo> group_list=new List<UserGroupInfo>();

			/// <summary>
			/// Builds the parent-to-children map that getChildGroupList, add_combobox_item and
			/// setSearchBox read, so it must run before them.
			/// </summary>
			public void getGroupList()
			{
				List<UserGroupInfo> tmp_list=new List<UserGroupInfo>();
				// getAllRecord fills the passed list; an empty result leaves map empty, and
				// setSearchBox then shows only the department placeholder.
				groupDB.getAllRecord(tmp_list);
				
				foreach(UserGroupInfo info in tmp_list)
				{
					// The map goes from parent_id to the list of its direct children; removing and
					// adding again stores the same list under the same key.
					if(map.ContainsKey(info.parent_id))
					{
						List<UserGroupInfo> tmp_group_list=(List<UserGroupInfo>)map[info.parent_id];
						tmp_group_list.Add(info);
						map.Remove(info.parent_id);
						map.Add(info.parent_id,tmp_group_list);
					}
					else
					{
						List<UserGroupInfo> tmp_group_list=new List<UserGroupInfo>();
						tmp_group_list.Add(info);
						map.Add(info.parent_id,tmp_group_list);
					}
				}
			}
			/// <summary>
			/// Appends every descendant of group_id depth first, not group_id itself; a group with
			/// no children adds nothing.
			/// </summary>
			public void getChildGroupList(int group_id,List<int> list)
			{
				if(!map.ContainsKey(group_id))
				{
					return;
				}
				List<UserGroupInfo> tmp_group_list=(List<UserGroupInfo>)map[group_id];
				foreach(UserGroupInfo info in tmp_group_list)
				{
					list.Add(info.group_id);
					// Recursing right after each add gives pre-order, e.g. if group 1 has children
					// 2 and 3 and group 2 has child 4, getChildGroupList(1) appends 2, 4, 3.
					// Parent links must form a tree, since nothing stops a cycle.
					getChildGroupList(info.group_id,list);
				}
			}
			/// <summary>
			/// 递归显示树型结构的部门信息
			/// </summary>
			/// <param name="info"></param>
			/// <param name="level_id"></param>
			private void add_combobox_item(UserGroupInfo info,int level_id)
			{
				// Each level adds one space before the marker, so a group at level 2 is shown as
				// two spaces, the marker and its name, while top-level groups get no prefix.
				String sep="";
				if(level_id!=0)
				{
					for(int i=0;i<level_id;i++)
					{
						sep+=" ";
					}
					sep+="∟";
				}
				// A copy gets the indented name so the entries held in the map keep their plain
				// names.
				UserGroupInfo tmp_info=new UserGroupInfo();
				tmp_info.group_id=info.group_id;
				tmp_info.is_stat_score=info.is_stat_score;
				tmp_info.only_first_deal=info.only_first_deal;
				tmp_info.order_kind_id =info.order_kind_id;
				tmp_info.order_kind_name=info.order_kind_name;
				tmp_info.parent_id=info.parent_id;
				tmp_info.group_name=sep+info.group_name;

				// Adding the group before recursing puts each group directly above its own subtree
				// in the combo box, children in the order the map holds them.
				group_list.Add(tmp_info);
				// Leaf groups have no entry in the map and end the recursion here.
				if(!map.ContainsKey(info.group_id))
				{
					return;
				}
				List<UserGroupInfo> tmp_group_list=(List<UserGroupInfo>)map[info.group_id];
				foreach(UserGroupInfo tmp_group_info in tmp_group_list)
				{
					add_combobox_item(tmp_group_info,level_id+1);
				}
			}


			private System.ComponentModel.IContainer components;

			private System.Windows.Forms.DataGridView dataGridView_Customer;


			/// <summary>
			/// Filled by setSearchBox with year, month and day and bound to comboBoxStatKind; each
			/// val is the AnalyseCycle as an int, which search casts back from SelectedValue.
			/// </summary>
			private List<AttributeInfo> kind_list=new List<AttributeInfo>();
			
			/// <summary>
			/// Filled by setSearchBox with six measures and bound to comboBoxDataKind; each val is
			/// the StatSum as an int, which search casts back from SelectedValue.
			/// </summary>
			private List<AttributeInfo> data_list=new List<AttributeInfo>();
			private Random rad=new Random();

			/// <summary>
			/// Fixed palette of 14 colours that getColor returns for indexes 0 to 13.
			/// </summary>
			Color[] c_list=new Color[]{Color.Navy,Color.Purple,Color.LimeGreen,Color.SandyBrown,Color.Red,Color.Blue,Color.Green,Color.Yellow,Color.Orange,Color.Orchid,Color.Aqua,Color.Silver,Color.Teal,Color.Gold};

			public NewCustomerStatForm()
			{	
				db=new CustomerDB();
				// InitializeComponent must run first, since setSearchBox and search use the combo
				// boxes, pickers, grid and chart it creates.
				InitializeComponent();
				
				// The group map must be filled before setSearchBox builds the department tree, and
				// the combo boxes must be bound before search reads their selected values.
				this.getGroupList();
				
				this.setSearchBox();
	
				// The first search runs with the placeholders selected and the period set to
				// month, so the form opens with a chart already drawn or with the no-data panel.
				search();
			}
			/// <summary>
			/// Gives the period name used as the grid column header and the X axis title.
			/// </summary>
			private string getKindName(AnalyseCycle field)
			{
				// This relies on the enum value matching the position in kind_list, the order
				// setSearchBox adds year, month and day; a value out of range falls back to the
				// first entry.
				int index=(int)field;
				if(index<0||index>(kind_list.Count-1))
				{
					index=(int)0;
				}
				return kind_list[index].name;
			}
			/// <summary>
			/// Gives the measure name used as the grid column header, the Y axis title and the
			/// series name.
			/// </summary>
			private string getDataName(StatSum field)
			{
				// This relies on the enum value matching the position in data_list, the order
				// setSearchBox adds the six entries; a value out of range falls back to the first
				// entry.
				int index=(int)field;
				if(index<0||index>(data_list.Count-1))
				{
					index=(int)0;
				}
				return data_list[index].name;
			}

			/// <summary>
			/// Binds each filter box to a list whose first entry is a placeholder, so the default
			/// selection means no filter. The placeholder values differ: -1 for status and user, 0
			/// for department, property, province and city.
			/// </summary>
			private void setSearchBox()
			{
				List<CustomerStatusDefineInfo> status_list=new List<CustomerStatusDefineInfo>();
				CustomerStatusDefineInfo status1=new CustomerStatusDefineInfo();
				status1.status_id=-1;
				status1.status_name="-状态-";
				status_list.Add(status1);

				CustomerStatusDefineInfo status2=new CustomerStatusDefineInfo();
				status2.status_id=0;
				status2.status_name="未签收";
				status_list.Add(status2);

				CustomerStatusDefineInfo status3=new CustomerStatusDefineInfo();
				status3.status_id=1;
				status3.status_name="已签收";
				status_list.Add(status3);
				
				comboBoxStatus.DataSource=status_list;
				comboBoxStatus.DisplayMember="status_name";
				comboBoxStatus.ValueMember="status_id";

				//group
				UserGroupInfo info0=new UserGroupInfo();
				info0.group_id=0;
				info0.group_name="-部门-";
				group_list.Add(info0);
				
				// With entries present, map must hold key 0, because the top-level list is read
				// from map[0] without a check.
				if(map!=null&&map.Count>0)
				{
					// Key 0 holds the top-level groups, the children of parent 0.
					List<UserGroupInfo> tmp_group_list=(List<UserGroupInfo>)map[0];
					int level=0;
					foreach(UserGroupInfo info in tmp_group_list)
					{
						add_combobox_item(info,level );
					}
				}
				comboBoxGroup.DataSource=group_list;
				comboBoxGroup.DisplayMember="group_name";
				comboBoxGroup.ValueMember="group_id";


				//user
				List<UserInfoInfo> user_list=new List<UserInfoInfo>();
				UserInfoInfo user_info=new UserInfoInfo();
				user_info.user_id=-1;
				user_info.real_name="-用户-";
				user_list.Add(user_info);
				comboBoxUserId.DataSource=	user_list;
				comboBoxUserId.DisplayMember="real_name";
				comboBoxUserId.ValueMember="user_id";
				
			     AttributeInfo kind_info=new AttributeInfo();
				kind_info.val=(int)AnalyseCycle.year;
				kind_info.name="年";
				kind_list.Add(kind_info);
				AttributeInfo kind_info2=new AttributeInfo();
				kind_info2.val=(int)AnalyseCycle.month;
				kind_info2.name="月";
				kind_list.Add(kind_info2);
				AttributeInfo kind_info3=new AttributeInfo();
				kind_info3.val=(int)AnalyseCycle.day;
				kind_info3.name="日";
				kind_list.Add(kind_info3);

				//统计默认月
				this.comboBoxStatKind.DataSource=this.kind_list;
				this.comboBoxStatKind.DisplayMember="name";
				this.comboBoxStatKind.ValueMember="val";
				// The period defaults to month.
				this.comboBoxStatKind.SelectedValue=(int)AnalyseCycle.month;

				AttributeInfo data_info=new AttributeInfo();
				// Each val stores the StatSum as an int, and getDataName relies on these six being
				// added in enum order.
				data_info.val=(int)StatSum.customer_count;
				data_info.name="客户数量";
				this.data_list.Add(data_info);

				AttributeInfo data_info2=new AttributeInfo();
				data_info2.val=(int)StatSum.sum_field;
				data_info2.name="销售金额";
				this.data_list.Add(data_info2);

				AttributeInfo data_info3=new AttributeInfo();
				data_info3.val=(int)StatSum.receivable_field;
				data_info3.name="应收金额";
				this.data_list.Add(data_info3);

				AttributeInfo data_info4=new AttributeInfo();
				data_info4.val=(int)StatSum.payment_field;
				data_info4.name="回款金额";
				this.data_list.Add(data_info4);

				AttributeInfo data_info5=new AttributeInfo();
				data_info5.val=(int)StatSum.contact_count;
				data_info5.name="联系次数";
				this.data_list.Add(data_info5);

				AttributeInfo data_info6=new AttributeInfo();
				data_info6.val=(int)StatSum.sum_order_count;
				data_info6.name="销售次数";
				this.data_list.Add(data_info6);

				this.comboBoxDataKind.DataSource=this.data_list;
				this.comboBoxDataKind.DisplayMember="name";
				this.comboBoxDataKind.ValueMember="val";


				List<AttributeInfo> graph_list=new List<AttributeInfo>();
				AttributeInfo graph_kind_1=new AttributeInfo();
				// Value 0 draws bars and any other value draws a line, as search checks.
				graph_kind_1.val=0;
				graph_kind_1.name="柱状";
				graph_list.Add(graph_kind_1);

				AttributeInfo graph_kind_2=new AttributeInfo();
				graph_kind_2.val=1;
				graph_kind_2.name="折线";
				graph_list.Add(graph_kind_2);

				this.comboBoxGraph.DataSource=graph_list;
				this.comboBoxGraph.DisplayMember="name";
				this.comboBoxGraph.ValueMember="val";




				List<CustomerPropertyInfo> property_list=new List<CustomerPropertyInfo>();
				CustomerPropertyInfo info2=new CustomerPropertyInfo();
				info2.property_id=0;
				// The placeholder label is Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE wrapped in
				// dashes, and the cached properties follow it.
				info2.property_name="-"+Config.CUSTOMER_PROPERTY_DISPLAY_DEFINE+"-";
				property_list.Add(info2);
				// AddRange adds the cached entries to this new local list, so the placeholder
				// never goes into the cache's own list.
				property_list.AddRange(CommonDataCache.getInstance().customer_property_list);
				comboBoxCustomerProperty.DataSource=property_list;
				comboBoxCustomerProperty.DisplayMember="property_name";
				comboBoxCustomerProperty.ValueMember="property_id";

				List<ProvinceInfoInfo> province_list=new List<ProvinceInfoInfo>();
				ProvinceInfoDB province_db=new ProvinceInfoDB();
				province_db.getAllRecord(province_list);
				{
					ProvinceInfoInfo info=new ProvinceInfoInfo();
					info.province_id=0;
					info.province_name="-省份-";
					// The placeholder is inserted at the front so it is the first and default
					// item.
					province_list.Insert(0,info);
					comboBoxProvince.DataSource=province_list;
					comboBoxProvince.DisplayMember="province_name";
					comboBoxProvince.ValueMember="province_id";
				}
				{
					// The city box holds only its placeholder until
					// comboBoxProvince_SelectedIndexChanged loads a province's cities.
					List<CityInfoInfo> city_list=new List<CityInfoInfo>();
					CityInfoInfo info=new CityInfoInfo();
					info.city_id=0;
					info.city_name="-城市-";
					city_list.Add(info);
					comboBoxCity.DataSource=city_list;
					comboBoxCity.DisplayMember="city_name";
					comboBoxCity.ValueMember="city_id";
				}
			}
			private Color getRandColor()
			{
				// Each channel is a multiple of 10 from 0 to 240.
				int R=rad.Next(25)*10;
				int G=rad.Next(25)*10;
				int B=rad.Next(25)*10;
				return Color.FromArgb(R,G,B);
			}
			/// <summary>
			/// Maps a series index to a colour, e.g. 4 gives Red from c_list.
			/// </summary>
			public Color getColor(int k)
			{
				// Indexes past the fixed palette get a random colour, so repeated calls for the
				// same index can differ.
				if(k<0||k>=c_list.Length)
				{
					return getRandColor();
				}
				return c_list[k];
			}
			//生成统计图
			public void search()
			{
				// The same list object is reused and cleared, since the grid is bound to it.
				if(list==null)
				{
					list=new List<CustomerGraphInfo>();
				}
				else
				{
					list.Clear();
				}
				
				// Each filter keeps its default when the selected value cannot be converted to a
				// number.
				int property_id=0;
				try
				{
					property_id=System.Convert.ToInt32(comboBoxCustomerProperty.SelectedValue);
				}
				catch{}

				// The default -1 applies only when the conversion fails; the placeholder gives 0.
				// Both fail the group_id>0 test below, so no department filter is built.
				int group_id=-1;
				try
				{
					group_id=System.Convert.ToInt32(comboBoxGroup.SelectedValue);
				}
				catch{}

				// The user placeholder is -1 as set by setSearchBox but 0 after
				// comboBoxGroup_SelectedIndexChanged rebuilds the list, so searchStat can receive
				// either value when no user is chosen.
				int user_id=-1;
				try
				{
					user_id=System.Convert.ToInt32(comboBoxUserId.SelectedValue);
				}
				catch{}

				int status=-1;
				try
				{
					status=System.Convert.ToInt32(comboBoxStatus.SelectedValue);
				}
				catch{}

				string strBeginTime=null;
				try{
					// Only the date part is passed, as yyyy-MM-dd, so the time of day the link
					// labels leave in the pickers has no effect; if formatting fails the value
					// stays null.
					strBeginTime=this.dateTimeBegin.Value.ToString("yyyy-MM-dd");
				}
				catch(Exception ex)
				{
				}
				string strEndTime=null;
				try{
					strEndTime=this.dateTimeEnd.Value.ToString("yyyy-MM-dd");
				}
				catch(Exception ex)
				{
				}
				// As with the department, -1 is only the fallback when conversion fails, and the
				// province placeholder yields 0.
				int province_id=-1;
				try
				{
					province_id=System.Convert.ToInt32(comboBoxProvince.SelectedValue);
				}
				catch{}

				int city_id=-1;
				try
				{
					city_id=System.Convert.ToInt32(comboBoxCity.SelectedValue);
				}
				catch{}

				AnalyseCycle stat_kind=AnalyseCycle.month;
				try
				{
					// The cast does not check that the value is a defined AnalyseCycle; the bound
					// list only offers year, month and day.
					stat_kind=(AnalyseCycle)System.Convert.ToInt32(comboBoxStatKind.SelectedValue);
				}
				catch(Exception ex)
				{}

				StatSum stat_data=StatSum.customer_count;
				try
				{
					stat_data=(StatSum)System.Convert.ToInt32(comboBoxDataKind.SelectedValue);
				}
				catch(Exception ex)
				{}

				List<int> group_list=new List<int>();

				// A chosen department covers itself and all its descendants; the placeholder value
				// 0 leaves the list empty.
				if(group_id>0)
				{
					UserGroupInfo info=new UserGroupInfo();
					groupDB.get(group_id,info);
					group_list.Add(group_id);
					// The chosen id goes first, then its descendants in depth-first order, so the
					// filter covers the whole subtree.
					this.getChildGroupList(group_id,group_list);
				}


				// searchStat receives the cleared list and fills it; group_list is empty when no
				// department is chosen.
				db.searchStat(strBeginTime,strEndTime,group_list,user_id,province_id,city_id,status,property_id,stat_kind,stat_data,list);//从数据库中查找所有的数据集


				// The grid is unbound before the results are used, so it never shows rows from an
				// earlier search.
				this.dataGridView_Customer.DataSource=null;

				// With no rows the "no data" panel fills the chart area and the chart is hidden.
				if(list.Count==0)
				{
					this.panelGraph.Visible=true;
					this.panelGraph.Dock=DockStyle.Fill;
					this.zg1.Visible=false;
					// Returning here skips the rebind, so the grid stays empty because its
					// DataSource was cleared above.
					return;
				}
				foreach(CustomerGraphInfo info in list)
				{
					 // Only the three AnalyseCycle cases are handled; any other value leaves
					 // stat_field_name as searchStat filled it.
					 switch(stat_kind)
					 {
						case AnalyseCycle.year:
							// Year keys are the plain year and are shown unchanged.
							info.stat_field_name=info.stat_field_id.ToString();
							break;
						case AnalyseCycle.month:
						   {
							// Month keys pack the year with the month offset by 10, e.g. 201513
							// gives year 2015 and month 13-10 = 3, shown as "2015-3".
							int year=info.stat_field_id/100;
							int month=(info.stat_field_id%100)-10;
							info.stat_field_name=year+"-"+month;
						   }
							break;
                         case AnalyseCycle.day:
						   {
							   // Day keys pack year, month+10 and day+10, e.g. 20151325 gives
							   // 2015, (20151325-20150000)/100 = 13 so month 3, and 25-10 = day
							   // 15, shown as "2015-3-15".
							   int year2=info.stat_field_id/10000;
							   int t_month=(info.stat_field_id-(year2*10000))/100;
							   int month2=t_month-10;
							   int t_day=info.stat_field_id%100;
							   int day=t_day-10;
							   info.stat_field_name=year2+"-"+month2+"-"+day;
						   }
							break;
					 }
				}
				
				// Binding creates columns named after CustomerGraphInfo properties, so the column
				// names used below must match them. Binding also raises DataBindingComplete, which
				// colours the rows.
				this.dataGridView_Customer.DataSource=this.list;
				// The raw key is hidden and the decoded name shown instead, headed by the chosen
				// period.
				this.dataGridView_Customer.Columns["stat_field_id"].Visible=false;
				this.dataGridView_Customer.Columns["stat_field_name"].HeaderText=this.getKindName(stat_kind);
				this.dataGridView_Customer.Columns["stat_field_name"].Width=80;

				// The grid shows sum under the chosen measure's name and hides sum_field.
				this.dataGridView_Customer.Columns["sum_field"].Visible=false;
				this.dataGridView_Customer.Columns["sum"].HeaderText=this.getDataName(stat_data);
				this.dataGridView_Customer.Columns["sum"].Width=80;
				
				// Undoes the empty-result layout: the no-data panel is hidden and the chart shown
				// and docked to fill.
				this.panelGraph.Visible=false;
				this.zg1.Visible=true;
				zg1.Dock=DockStyle.Fill;

				GraphPane pane = this.zg1.GraphPane;
				// 设置标题
				pane.Title.Text ="新客户发展趋势";
				// 设置Y坐标轴标题
				pane.YAxis.Title.Text =this.getDataName(stat_data);
				pane.YAxis.Title.FontSpec.Size=20;
				// 设置X坐标轴标题
				pane.XAxis.Title.Text =this.getKindName(stat_kind);//区分为年，月
				pane.XAxis.Title.FontSpec.Size=12;

				// 清除原而数据
				pane.CurveList.Clear();
				// GraphObjList is cleared too, which drops the bar value labels that
				// CreateBarLabels added on the previous run.
				pane.GraphObjList.Clear();
	            int graph_type=0;
				try
				{
					// A failed conversion leaves graph_type at 0, which draws bars.
					graph_type=System.Convert.ToInt32(comboBoxGraph.SelectedValue);
				}
				catch(Exception ex)
				{}
				
				pane.XAxis.MajorGrid.IsVisible=true;
				pane.YAxis.MajorGrid.IsVisible=true;
				{
					// 创建数据点集合
					PointPairList list1 = new PointPairList();				
					int x=0;
					// labelList[x] lines up with the point whose X is x, so the text axis shows
					// each period under its own bar or point.
					string []labelList=new string[this.list.Count];
					foreach(CustomerGraphInfo k in this.list)
					{
						PointPair pp1 = new PointPair();
						pp1.X=x;
						labelList[x]=k.stat_field_name;
						// Y is the selected measure's total for that period; Z is not set here.
						pp1.Y=k.sum;
						list1.Add(pp1);
						x++;
					}
					if(graph_type==0)
					{
						// Adds one series named after the measure; the Color.Red given here is
						// replaced by the gradient fill set next.
						BarItem bar=pane.AddBar(this.getDataName(stat_data),list1, Color.Red );
						Color[] colorlist=new Color[]{Color.Red,Color.Yellow,Color.Green,Color.Blue,Color.Purple};
						bar.Bar.Fill = new Fill(colorlist);
						// The bar fill picks from the five colours by each point's Z value over
						// the range 0 to 4.
						bar.Bar.Fill.Type=FillType.GradientByZ;
						bar.Bar.Fill.RangeMin=0;
						bar.Bar.Fill.RangeMax=4;
						// 设置图形区域色渐变色, 45度角
						this.zg1.GraphPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);
						// 设置背景色渐变色, 45度角
						pane.Fill=new Fill(Color.White,Color.FromArgb(255,255,225),45);
						pane.XAxis.Scale.TextLabels =labelList;//设置标签
						pane.XAxis.Type =AxisType.Text;
						// Labels are drawn above each bar with no decimals.
						BarItem.CreateBarLabels( pane, false, "f0" );
					}
					else
					{
						// The line branch sets no pane or chart fill, so those keep whatever fills
						// an earlier bar run set.
						LineItem myCurve = pane.AddCurve(this.getDataName(stat_data),list1, Color.Red, SymbolType.Default);
						myCurve.Line.Width = 2.0F;
                        myCurve.Line.IsAntiAlias = true;
                        myCurve.Symbol.Fill = new Fill(System.Drawing.Color.White);
                        myCurve.Symbol.Size = 7;
						{
							pane.XAxis.Scale.TextLabels =labelList;//设置标签
							pane.XAxis.Type =AxisType.Text;
						}
					}
					
					

					// 如果没有AxisChange(),图形将看不到X轴问题            
					pane.AxisChange();
					// Repaints the form, chart included, after AxisChange has recalculated the
					// scales for the new points.
					this.Refresh();
				}
			}

			private void searchButton_Click(object sender, System.EventArgs e)
			{
				
				// The grid is unbound before search is called.
				this.dataGridView_Customer.DataSource=null;
				search();
			}

			/// <summary>
			/// Makes a right-clicked data cell the current cell, which with FullRowSelect
			/// highlights its row. Left clicks, header cells and multi-row selections leave the
			/// selection as it is.
			/// </summary>
			private void dataGridView_Customer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
			{
				
				//检查用户右击的按钮是否是鼠标右键
				if (e.Button != MouseButtons.Right)
					return; 
			
				//判断用户是否正在右击一个数据行
				if (e.ColumnIndex <= -1 || e.RowIndex <= -1)
					return; //用户没有右击一个数据行 
				System.Windows.Forms.DataGridViewSelectedRowCollection rows=this.dataGridView_Customer.SelectedRows;
				// Nothing happens when more than one row is selected.
				if(rows.Count>1)
				{
				   return;
				}
				
				//选择用户右击的单元格为当前单元格
				this.dataGridView_Customer.CurrentCell=this.dataGridView_Customer[e.ColumnIndex,e.RowIndex];

				
			}

			private void linkLabelWeek_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
				//求本周开始的日期			
				int week =	System.Convert.ToInt32(System.DateTime.Now.DayOfWeek.ToString("d"));
				// DayOfWeek counts Sunday as 0, so it is treated as 7 to make the week run Monday
				// to Sunday, e.g. on a Wednesday week is 3 and the begin date moves back 2 days.
				DateTime beingin=System.DateTime.Now.AddDays(1 - (week==0?7:week));
				// The end is six days after the begin, so the range is Monday to Sunday; both keep
				// the current time of day.
				DateTime endin=beingin.AddDays(6);
			
				this.dateTimeBegin.Value=beingin;
				this.dateTimeEnd.Value=endin;

			}
			private void linkLabelMonth_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
				// Begin is day 1 of the current month at midnight.
				this.dateTimeBegin.Value=new DateTime(System.DateTime.Today.Year,System.DateTime.Today.Month,1);
				// Day 1 of next month less one day is the last day of this month, whatever its
				// length.
				this.dateTimeEnd.Value=new System.DateTime(System.DateTime.Today.Year,System.DateTime.Today.Month,1).AddMonths(1).AddDays(-1);
			}
			//本季度
			private void linkLabelQuarter_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
				DateTime time=DateTime.Now;
				
				// The first step goes back to day 1 of the month, the second back to the first
				// month of its quarter, e.g. for May (5-1)%3 = 1, so one month back to April 1.
				DateTime startDate = time.AddDays(1 - time.Day).AddMonths(0 - (time.Month - 1) % 3);//本季度初
				// Three months on, less one day, gives the last day of the quarter, e.g. April 1
				// gives June 30.
				DateTime endDate = startDate.AddMonths(3).AddDays(-1);//本季度末

			    // Both bounds come from Now and keep its time of day; search uses only the date
			    // part.
			    this.dateTimeBegin.Value=startDate;
				this.dateTimeEnd.Value=endDate;
			}
			//本年度
			private void  linkLabelYear_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
				this.dateTimeBegin.Value=new System.DateTime(System.DateTime.Today.Year, 1, 1);
				// The end is January 1 of next year less one day, i.e. December 31 of this year.
				this.dateTimeEnd.Value=new System.DateTime(System.DateTime.Today.Year, 1, 1).AddYears(1).AddDays(-1);
			}

			private void comboBoxGroup_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				// 0 matches the department placeholder, so a failed conversion loads no users.
				int group_id=0;
				try
				{
					group_id=System.Convert.ToInt32(comboBoxGroup.SelectedValue);
				}
				catch(Exception ex){}
			
				// The user list is rebuilt for each department change; only a department above 0
				// loads its users.
				List<UserInfoInfo> user_list=new List<UserInfoInfo>();
				UserInfoInfo info=new UserInfoInfo();
				info.user_id=0;
				info.real_name="-用户-";
				user_list.Add(info);

				UserInfoDB userInfoDb=new UserInfoDB();

				if(group_id>0)
				{
					// Users are loaded for the chosen id only, not for the descendants that search
					// adds through getChildGroupList.
					userInfoDb.getAllRecordByGroupId(group_id,user_list);
				}
				comboBoxUserId.DataSource=user_list;
				comboBoxUserId.DisplayMember="real_name";
				comboBoxUserId.ValueMember="user_id";
				comboBoxUserId.Refresh();
			}

			private void comboBoxProvince_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				// The city box is unbound first so the old province's cities never stay bound.
				comboBoxCity.DataSource=null;
				int province_id=0;
				try
				{
					province_id=System.Convert.ToInt32(this.comboBoxProvince.SelectedValue);
				}
				catch(Exception ex)
				{}
				// Id 0 is the province placeholder and gets a list holding only the city
				// placeholder.
				if(province_id==0)
				{
					List<CityInfoInfo> city_list=new List<CityInfoInfo>();
					CityInfoInfo city_info=new CityInfoInfo();
					city_info.city_id=0;
					city_info.city_name="-城市-";
					city_list.Add(city_info);
					comboBoxCity.DataSource=city_list;
					comboBoxCity.DisplayMember="city_name";
					comboBoxCity.ValueMember="city_id";
					comboBoxCity.Refresh();
				}
				else
				{
					CityCache cache=CityCache.getInstance();
					List<CityInfoInfo> city_list=cache.getCityListByProvince(province_id);
					// A null city list leaves the city box unbound.
					if(city_list!=null)
					{
						// An empty list gets no placeholder and is bound empty.
						if(city_list.Count>0)
						{
							CityInfoInfo info1=city_list[0];
							// The placeholder is added only when the list does not already start
							// with an entry of id 0, so repeated selection of a province shows
							// only one placeholder.
							if(info1.city_id>0)
							{
								CityInfoInfo info=new CityInfoInfo();
								info.city_id=0;
								info.city_name="-城市-";
								city_list.Insert(0,info);
							}
						}
						comboBoxCity.DataSource=city_list;
						comboBoxCity.DisplayMember="city_name";
						comboBoxCity.ValueMember="city_id";
						comboBoxCity.Refresh();
					}
				}
			}

			private void dataGridView_Customer_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
			{
				// Rows alternate between grey and light blue; the loop runs over list, which the
				// grid is bound to.
				for(int i=0;i<this.list.Count;i++)
				{
					if(i%2==0)
					{
						// Even rows such as 0, 2 and 4 get the grey, and odd rows AliceBlue.
						this.dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor=Color.FromArgb(221,221,221);
					}
					else
					{
						this.dataGridView_Customer.Rows[i].DefaultCellStyle.BackColor=Color.AliceBlue;
					}
				}
			}
			/// <summary>
			/// Disposes the designer container only when called with disposing true, then lets Form
			/// release its own resources.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if( components != null )
						components.Dispose();
				}
				base.Dispose( disposing );
			}
			/// <summary>
			/// Creates and lays out the controls: the filter panel docked at the top, and a split
			/// container below with the grid on the left and the no-data panel and chart in the
			/// right pane. It also wires the event handlers. Layout is suspended while properties
			/// are set and resumed once at the end.
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCustomerStatForm));
				this.dataGridView_Customer = new System.Windows.Forms.DataGridView();
				this.panel1 = new System.Windows.Forms.Panel();
				this.comboBoxDataKind = new System.Windows.Forms.ComboBox();
				this.comboBoxGraph = new System.Windows.Forms.ComboBox();
				this.comboBoxCity = new System.Windows.Forms.ComboBox();
				this.comboBoxProvince = new System.Windows.Forms.ComboBox();
				this.label9 = new System.Windows.Forms.Label();
				this.label6 = new System.Windows.Forms.Label();
				this.linkLabelYear = new System.Windows.Forms.LinkLabel();
				this.linkLabelQuarter = new System.Windows.Forms.LinkLabel();
				this.linkLabelMonth = new System.Windows.Forms.LinkLabel();
				this.linkLabelWeek = new System.Windows.Forms.LinkLabel();
				this.comboBoxCustomerProperty = new System.Windows.Forms.ComboBox();
				this.comboBoxStatus = new System.Windows.Forms.ComboBox();
				this.comboBoxStatKind = new System.Windows.Forms.ComboBox();
				this.comboBoxGroup = new System.Windows.Forms.ComboBox();
				this.comboBoxUserId = new System.Windows.Forms.ComboBox();
				this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
				this.dateTimeBegin = new System.Windows.Forms.DateTimePicker();
				this.label4 = new System.Windows.Forms.Label();
				this.label8 = new System.Windows.Forms.Label();
				this.label11 = new System.Windows.Forms.Label();
				this.label5 = new System.Windows.Forms.Label();
				this.label10 = new System.Windows.Forms.Label();
				this.label7 = new System.Windows.Forms.Label();
				this.label3 = new System.Windows.Forms.Label();
				this.label1 = new System.Windows.Forms.Label();
				this.label2 = new System.Windows.Forms.Label();
				this.searchButton = new System.Windows.Forms.Button();
				this.splitContainer1 = new System.Windows.Forms.SplitContainer();
				this.panelGraph = new System.Windows.Forms.Panel();
				this.label12 = new System.Windows.Forms.Label();
				this.zg1 = new ZedGraph.ZedGraphControl();
				((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).BeginInit();
				this.panel1.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
				this.splitContainer1.Panel1.SuspendLayout();
				this.splitContainer1.Panel2.SuspendLayout();
				this.splitContainer1.SuspendLayout();
				this.panelGraph.SuspendLayout();
				this.SuspendLayout();
				// 
				// dataGridView_Customer
				// 
				this.dataGridView_Customer.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
				this.dataGridView_Customer.ColumnHeadersHeight = 27;
				this.dataGridView_Customer.Dock = System.Windows.Forms.DockStyle.Fill;
				this.dataGridView_Customer.Location = new System.Drawing.Point(0, 0);
				this.dataGridView_Customer.Name = "dataGridView_Customer";
				this.dataGridView_Customer.ReadOnly = true;
				this.dataGridView_Customer.RowHeadersWidth = 25;
				this.dataGridView_Customer.RowTemplate.Height = 23;
				this.dataGridView_Customer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
				this.dataGridView_Customer.Size = new System.Drawing.Size(216, 228);
				this.dataGridView_Customer.TabIndex = 0;
				this.dataGridView_Customer.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Customer_CellMouseDown);
				this.dataGridView_Customer.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_Customer_DataBindingComplete);
				// 
				// panel1
				// 
				this.panel1.Controls.Add(this.comboBoxDataKind);
				this.panel1.Controls.Add(this.comboBoxGraph);
				this.panel1.Controls.Add(this.comboBoxCity);
				this.panel1.Controls.Add(this.comboBoxProvince);
				this.panel1.Controls.Add(this.label9);
				this.panel1.Controls.Add(this.label6);
				this.panel1.Controls.Add(this.linkLabelYear);
				this.panel1.Controls.Add(this.linkLabelQuarter);
				this.panel1.Controls.Add(this.linkLabelMonth);
				this.panel1.Controls.Add(this.linkLabelWeek);
				this.panel1.Controls.Add(this.comboBoxCustomerProperty);
				this.panel1.Controls.Add(this.comboBoxStatus);
				this.panel1.Controls.Add(this.comboBoxStatKind);
				this.panel1.Controls.Add(this.comboBoxGroup);
				this.panel1.Controls.Add(this.comboBoxUserId);
				this.panel1.Controls.Add(this.dateTimeEnd);
				this.panel1.Controls.Add(this.dateTimeBegin);
				this.panel1.Controls.Add(this.label4);
				this.panel1.Controls.Add(this.label8);
				this.panel1.Controls.Add(this.label11);
				this.panel1.Controls.Add(this.label5);
				this.panel1.Controls.Add(this.label10);
				this.panel1.Controls.Add(this.label7);
				this.panel1.Controls.Add(this.label3);
				this.panel1.Controls.Add(this.label1);
				this.panel1.Controls.Add(this.label2);
				this.panel1.Controls.Add(this.searchButton);
				this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
				this.panel1.Location = new System.Drawing.Point(0, 0);
				this.panel1.Name = "panel1";
				this.panel1.Size = new System.Drawing.Size(789, 105);
				this.panel1.TabIndex = 3;
				// 
				// comboBoxDataKind
				// 
				this.comboBoxDataKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxDataKind.FormattingEnabled = true;
				this.comboBoxDataKind.Location = new System.Drawing.Point(260, 73);
				this.comboBoxDataKind.Name = "comboBoxDataKind";
				this.comboBoxDataKind.Size = new System.Drawing.Size(90, 20);
				this.comboBoxDataKind.TabIndex = 14;
				// 
				// comboBoxGraph
				// 
				this.comboBoxGraph.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxGraph.FormattingEnabled = true;
				this.comboBoxGraph.Location = new System.Drawing.Point(441, 73);
				this.comboBoxGraph.Name = "comboBoxGraph";
				this.comboBoxGraph.Size = new System.Drawing.Size(88, 20);
				this.comboBoxGraph.TabIndex = 15;
				// 
				// comboBoxCity
				// 
				this.comboBoxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxCity.FormattingEnabled = true;
				this.comboBoxCity.Location = new System.Drawing.Point(260, 43);
				this.comboBoxCity.Name = "comboBoxCity";
				this.comboBoxCity.Size = new System.Drawing.Size(90, 20);
				this.comboBoxCity.TabIndex = 8;
				// 
				// comboBoxProvince
				// 
				this.comboBoxProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxProvince.FormattingEnabled = true;
				this.comboBoxProvince.Location = new System.Drawing.Point(91, 43);
				this.comboBoxProvince.Name = "comboBoxProvince";
				this.comboBoxProvince.Size = new System.Drawing.Size(90, 20);
				this.comboBoxProvince.TabIndex = 7;
				this.comboBoxProvince.SelectedIndexChanged += new System.EventHandler(this.comboBoxProvince_SelectedIndexChanged);
				// 
				// label9
				// 
				this.label9.AutoSize = true;
				this.label9.Location = new System.Drawing.Point(362, 77);
				this.label9.Name = "label9";
				this.label9.Size = new System.Drawing.Size(77, 12);
				this.label9.TabIndex = 0;
				this.label9.Text = "统计图样式：";
				// 
				// label6
				// 
				this.label6.AutoSize = true;
				this.label6.Location = new System.Drawing.Point(193, 47);
				this.label6.Name = "label6";
				this.label6.Size = new System.Drawing.Size(65, 12);
				this.label6.TabIndex = 0;
				this.label6.Text = "所在城市：";
				// 
				// linkLabelYear
				// 
				this.linkLabelYear.AutoSize = true;
				this.linkLabelYear.Location = new System.Drawing.Point(744, 47);
				this.linkLabelYear.Name = "linkLabelYear";
				this.linkLabelYear.Size = new System.Drawing.Size(41, 12);
				this.linkLabelYear.TabIndex = 12;
				this.linkLabelYear.TabStop = true;
				this.linkLabelYear.Text = "本年度";
				this.linkLabelYear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelYear_LinkClicked);
				// 
				// linkLabelQuarter
				// 
				this.linkLabelQuarter.AutoSize = true;
				this.linkLabelQuarter.Location = new System.Drawing.Point(701, 47);
				this.linkLabelQuarter.Name = "linkLabelQuarter";
				this.linkLabelQuarter.Size = new System.Drawing.Size(41, 12);
				this.linkLabelQuarter.TabIndex = 11;
				this.linkLabelQuarter.TabStop = true;
				this.linkLabelQuarter.Text = "本季度";
				this.linkLabelQuarter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelQuarter_LinkClicked);
				// 
				// linkLabelMonth
				// 
				this.linkLabelMonth.AutoSize = true;
				this.linkLabelMonth.Location = new System.Drawing.Point(744, 17);
				this.linkLabelMonth.Name = "linkLabelMonth";
				this.linkLabelMonth.Size = new System.Drawing.Size(29, 12);
				this.linkLabelMonth.TabIndex = 6;
				this.linkLabelMonth.TabStop = true;
				this.linkLabelMonth.Text = "本月";
				this.linkLabelMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMonth_LinkClicked);
				// 
				// linkLabelWeek
				// 
				this.linkLabelWeek.AutoSize = true;
				this.linkLabelWeek.Location = new System.Drawing.Point(701, 17);
				this.linkLabelWeek.Name = "linkLabelWeek";
				this.linkLabelWeek.Size = new System.Drawing.Size(29, 12);
				this.linkLabelWeek.TabIndex = 5;
				this.linkLabelWeek.TabStop = true;
				this.linkLabelWeek.Text = "本周";
				this.linkLabelWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWeek_LinkClicked);
				// 
				// comboBoxCustomerProperty
				// 
				this.comboBoxCustomerProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxCustomerProperty.FormattingEnabled = true;
				this.comboBoxCustomerProperty.Location = new System.Drawing.Point(611, 43);
				this.comboBoxCustomerProperty.Name = "comboBoxCustomerProperty";
				this.comboBoxCustomerProperty.Size = new System.Drawing.Size(88, 20);
				this.comboBoxCustomerProperty.TabIndex = 10;
				// 
				// comboBoxStatus
				// 
				this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxStatus.FormattingEnabled = true;
				this.comboBoxStatus.Location = new System.Drawing.Point(441, 43);
				this.comboBoxStatus.Name = "comboBoxStatus";
				this.comboBoxStatus.Size = new System.Drawing.Size(88, 20);
				this.comboBoxStatus.TabIndex = 9;
				// 
				// comboBoxStatKind
				// 
				this.comboBoxStatKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxStatKind.FormattingEnabled = true;
				this.comboBoxStatKind.Location = new System.Drawing.Point(91, 73);
				this.comboBoxStatKind.Name = "comboBoxStatKind";
				this.comboBoxStatKind.Size = new System.Drawing.Size(90, 20);
				this.comboBoxStatKind.TabIndex = 13;
				// 
				// comboBoxGroup
				// 
				this.comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxGroup.FormattingEnabled = true;
				this.comboBoxGroup.Location = new System.Drawing.Point(441, 13);
				this.comboBoxGroup.Name = "comboBoxGroup";
				this.comboBoxGroup.Size = new System.Drawing.Size(88, 20);
				this.comboBoxGroup.TabIndex = 3;
				this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroup_SelectedIndexChanged);
				// 
				// comboBoxUserId
				// 
				this.comboBoxUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxUserId.FormattingEnabled = true;
				this.comboBoxUserId.Location = new System.Drawing.Point(611, 13);
				this.comboBoxUserId.Name = "comboBoxUserId";
				this.comboBoxUserId.Size = new System.Drawing.Size(88, 20);
				this.comboBoxUserId.TabIndex = 4;
				// 
				// dateTimeEnd
				// 
				this.dateTimeEnd.CustomFormat = "yyyy-MM-dd";
				this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
				this.dateTimeEnd.Location = new System.Drawing.Point(260, 13);
				this.dateTimeEnd.Name = "dateTimeEnd";
				this.dateTimeEnd.Size = new System.Drawing.Size(90, 21);
				this.dateTimeEnd.TabIndex = 2;
				// 
				// dateTimeBegin
				// 
				this.dateTimeBegin.CustomFormat = "yyyy-MM-dd";
				this.dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
				this.dateTimeBegin.Location = new System.Drawing.Point(91, 13);
				this.dateTimeBegin.Name = "dateTimeBegin";
				this.dateTimeBegin.Size = new System.Drawing.Size(90, 21);
				this.dateTimeBegin.TabIndex = 1;
				// 
				// label4
				// 
				this.label4.AutoSize = true;
				this.label4.Location = new System.Drawing.Point(24, 77);
				this.label4.Name = "label4";
				this.label4.Size = new System.Drawing.Size(65, 12);
				this.label4.TabIndex = 0;
				this.label4.Text = "分析周期：";
				// 
				// label8
				// 
				this.label8.AutoSize = true;
				this.label8.Location = new System.Drawing.Point(193, 77);
				this.label8.Name = "label8";
				this.label8.Size = new System.Drawing.Size(65, 12);
				this.label8.TabIndex = 0;
				this.label8.Text = "数据对象：";
				// 
				// label11
				// 
				this.label11.AutoSize = true;
				this.label11.Location = new System.Drawing.Point(543, 47);
				this.label11.Name = "label11";
				this.label11.Size = new System.Drawing.Size(65, 12);
				this.label11.TabIndex = 0;
				this.label11.Text = "客户阶段：";
				// 
				// label5
				// 
				this.label5.AutoSize = true;
				this.label5.Location = new System.Drawing.Point(543, 17);
				this.label5.Name = "label5";
				this.label5.Size = new System.Drawing.Size(65, 12);
				this.label5.TabIndex = 0;
				this.label5.Text = "所属人员：";
				// 
				// label10
				// 
				this.label10.AutoSize = true;
				this.label10.Location = new System.Drawing.Point(398, 47);
				this.label10.Name = "label10";
				this.label10.Size = new System.Drawing.Size(41, 12);
				this.label10.TabIndex = 0;
				this.label10.Text = "状态：";
				// 
				// label7
				// 
				this.label7.AutoSize = true;
				this.label7.Location = new System.Drawing.Point(374, 17);
				this.label7.Name = "label7";
				this.label7.Size = new System.Drawing.Size(65, 12);
				this.label7.TabIndex = 0;
				this.label7.Text = "所属部门：";
				// 
				// label3
				// 
				this.label3.AutoSize = true;
				this.label3.Location = new System.Drawing.Point(193, 17);
				this.label3.Name = "label3";
				this.label3.Size = new System.Drawing.Size(65, 12);
				this.label3.TabIndex = 0;
				this.label3.Text = "结束时间：";
				// 
				// label1
				// 
				this.label1.AutoSize = true;
				this.label1.Location = new System.Drawing.Point(24, 47);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(65, 12);
				this.label1.TabIndex = 0;
				this.label1.Text = "所在省份：";
				// 
				// label2
				// 
				this.label2.AutoSize = true;
				this.label2.Location = new System.Drawing.Point(24, 17);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(65, 12);
				this.label2.TabIndex = 0;
				this.label2.Text = "登记时间：";
				// 
				// searchButton
				// 
				this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
				this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
				this.searchButton.ForeColor = System.Drawing.Color.White;
				this.searchButton.Location = new System.Drawing.Point(624, 71);
				this.searchButton.Name = "searchButton";
				this.searchButton.Size = new System.Drawing.Size(75, 23);
				this.searchButton.TabIndex = 16;
				this.searchButton.Text = "生成报表";
				this.searchButton.UseVisualStyleBackColor = false;
				this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
				// 
				// splitContainer1
				// 
				this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.splitContainer1.Location = new System.Drawing.Point(0, 105);
				this.splitContainer1.Name = "splitContainer1";
				// 
				// splitContainer1.Panel1
				// 
				this.splitContainer1.Panel1.Controls.Add(this.dataGridView_Customer);
				// 
				// splitContainer1.Panel2
				// 
				this.splitContainer1.Panel2.Controls.Add(this.panelGraph);
				this.splitContainer1.Panel2.Controls.Add(this.zg1);
				this.splitContainer1.Size = new System.Drawing.Size(789, 228);
				this.splitContainer1.SplitterDistance = 216;
				this.splitContainer1.TabIndex = 5;
				// 
				// panelGraph
				// 
				this.panelGraph.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
				this.panelGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.panelGraph.Controls.Add(this.label12);
				this.panelGraph.Location = new System.Drawing.Point(145, 26);
				this.panelGraph.Name = "panelGraph";
				this.panelGraph.Size = new System.Drawing.Size(302, 177);
				this.panelGraph.TabIndex = 3;
				// 
				// label12
				// 
				this.label12.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
				this.label12.AutoSize = true;
				this.label12.Location = new System.Drawing.Point(257, 134);
				this.label12.Name = "label12";
				this.label12.Size = new System.Drawing.Size(65, 12);
				this.label12.TabIndex = 0;
				this.label12.Text = "无数据显示";
				// 
				// zg1
				// 
				this.zg1.EditButtons = System.Windows.Forms.MouseButtons.Left;
				this.zg1.EditModifierKeys = System.Windows.Forms.Keys.None;
				this.zg1.IsEnableHPan = false;
				this.zg1.IsEnableHZoom = false;
				this.zg1.IsEnableVPan = false;
				this.zg1.IsEnableVZoom = false;
				this.zg1.IsEnableWheelZoom = false;
				this.zg1.IsShowContextMenu = false;
				this.zg1.IsShowPointValues = true;
				this.zg1.Location = new System.Drawing.Point(0, 0);
				this.zg1.Name = "zg1";
				this.zg1.PanModifierKeys = System.Windows.Forms.Keys.Shift;
				this.zg1.PointDateFormat = "yyyy-MM";
				this.zg1.ScrollGrace = 0;
				this.zg1.ScrollMaxX = 0;
				this.zg1.ScrollMaxY = 0;
				this.zg1.ScrollMaxY2 = 0;
				this.zg1.ScrollMinX = 0;
				this.zg1.ScrollMinY = 0;
				this.zg1.ScrollMinY2 = 0;
				this.zg1.Size = new System.Drawing.Size(231, 139);
				this.zg1.TabIndex = 2;
				// 
				// NewCustomerStatForm
				// 
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
				this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
				this.ClientSize = new System.Drawing.Size(789, 333);
				this.ControlBox = false;
				this.Controls.Add(this.splitContainer1);
				this.Controls.Add(this.panel1);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
				this.MaximizeBox = false;
				this.Name = "NewCustomerStatForm";
				this.Tag = "7";
				this.Text = "Customer List";
				((System.ComponentModel.ISupportInitialize)(this.dataGridView_Customer)).EndInit();
				this.panel1.ResumeLayout(false);
				this.panel1.PerformLayout();
				this.splitContainer1.Panel1.ResumeLayout(false);
				this.splitContainer1.Panel2.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
				this.splitContainer1.ResumeLayout(false);
				this.panelGraph.ResumeLayout(false);
				this.panelGraph.PerformLayout();
				this.ResumeLayout(false);

			}

            /// <summary>
            /// Controls created by InitializeComponent; label12 inside panelGraph holds the text
            /// shown when a search returns no rows.
            /// </summary>
            private Panel panel1;
            private Button searchButton;
            private DateTimePicker dateTimeEnd;
            private DateTimePicker dateTimeBegin;
            
            private Label label3;
            private Label label2;
            private Label label7;
            private ComboBox comboBoxStatus;
            private ComboBox comboBoxUserId;
            private LinkLabel linkLabelQuarter;
            private LinkLabel linkLabelMonth;
            private LinkLabel linkLabelWeek;
            private LinkLabel linkLabelYear;
            private Label label1;
            private ComboBox comboBoxCity;
            private ComboBox comboBoxProvince;
            private Label label6;
            private Label label8;
            private Label label5;
            private ComboBox comboBoxDataKind;
            private Label label9;
            private ComboBox comboBoxGraph;
            private SplitContainer splitContainer1;
            /// <summary>
            /// The chart search draws on, set up in InitializeComponent with zoom, pan and the
            /// context menu turned off but point values shown on hover.
            /// </summary>
            private ZedGraph.ZedGraphControl zg1;
            private ComboBox comboBoxGroup;
            private Label label10;
            private ComboBox comboBoxCustomerProperty;
            private Label label11;
            private ComboBox comboBoxStatKind;
            private Label label4;
            private Panel panelGraph;
            private Label label12;
		}
	}
