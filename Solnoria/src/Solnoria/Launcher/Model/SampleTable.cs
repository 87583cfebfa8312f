/*
 * Builds and caches the scrollable grid of sample widgets for each page of demos, and forwards a
 * left click on any sample through OpenSample. CreatTable keys its cache by page number, wraps a
 * three-column Table in a Viewport and ScrolledWindow, and places each SampleItemWidget row by row
 * through AddAllToTable and AddToTable. The table field holds only the grid of the most recently
 * built page.
 */
using System;
using Gtk;
using System.Collections.Generic;
using LorreRix.Launcher;
using Solnoria.Launcher;
using System.Collections.ObjectModel;
using LorreRix.Launcher.Model;
namespace Solnoria.Launcher.Model
{
    public class SampleTable
    {
        Table table;
        private uint columnNum = 3;
        
        /// <summary>
        /// Maps a page number to its built window; CreatTable fills it and nothing here clears it.
        /// </summary>
        public Dictionary<int,ScrolledWindow> SampleTableList; 
        
        public SampleTable()
        {
            SampleTableList = new Dictionary<int, ScrolledWindow>();
        }
        public event EventHandler<SampleClickedEventArgs> OpenSample;
        /// <summary>
        /// A page already in the cache is returned as it is, so a different currentShowList for
        /// that page has no effect; the list's order sets the grid order.
        /// </summary>
        public ScrolledWindow CreatTable(List<Demo> currentShowList,int pagenum)
        {         
            if(SampleTableList.ContainsKey(pagenum))
            {
                return SampleTableList[pagenum];
            }
            
            ObservableCollection<SampleItemWidget> sampleUCList = new ObservableCollection<SampleItemWidget>();
            foreach (Demo item in currentShowList)
            {
                SampleItemWidget sampleItem = new SampleItemWidget(item);
                sampleItem.LeftClicked += new EventHandler<SampleClickedEventArgs>(sampleItem_LeftClicked);
                sampleUCList.Add(sampleItem);
            }
            
            ScrolledWindow scrollWindow = new ScrolledWindow ();
            scrollWindow.ShadowType = ShadowType.In;
            Viewport viewport = new Viewport();
            viewport.ShadowType = ShadowType.None;
            // The initial 10 by 3 size is replaced in AddAllToTable based on the item count.
            table = new Table(10,3,false);
            table.RowSpacing = 13;
            table.ColumnSpacing = 12;
            
            table.ModifyBg(StateType.Normal,LauncherConsts.MainContentColor);
            AddAllToTable(sampleUCList);
            
            viewport.Add(table);
            scrollWindow.Add(viewport);
            scrollWindow.SetSizeRequest(500, 385);
            SampleTableList.Add(pagenum,scrollWindow);
            return scrollWindow;
        }
        //打开示列项目
        void sampleItem_LeftClicked(object sender, SampleClickedEventArgs e)
        {
            // Re-raises the click with the sample widget as sender, so subscribers can tell which
            // item was clicked.
            if(OpenSample != null)
            {
                OpenSample(sender,e);
            }
        }
        /// <summary>
        /// 将所有的sampleUC添加至table
        /// </summary>
        private void AddAllToTable(ObservableCollection<SampleItemWidget> sampleUCList)
        {
            if(sampleUCList == null)
            {
                return;
            }
            int count  = sampleUCList.Count;
            table.NColumns = columnNum;
            table.NRows = (uint)(count + 1) / columnNum;
            if(columnNum == 1)
            {
                table.NRows = table.NRows -1;
            }
            
            // x is the column and y the row; with three columns the fifth item (index 4) lands at
            // column 1, row 1.
            uint x = 0 ;
            uint y = 0;
            foreach(SampleItemWidget sampleItem in sampleUCList)
            {
                AddToTable(sampleItem, x, y);
                x++;
                if(x > columnNum - 1)
                {
                    x = 0 ;
                    y++;
                }    
            }
        }
        /// <summary>
        /// 添加一个sampleui
        /// </summary>
        /// <param name="item"></param>
        /// <param name="x">第几列</param>
        /// <param name="y">第几行</param>
        private void AddToTable(SampleItemWidget item, uint x, uint y)
        {
            table.Add(item);
            Table.TableChild tableChild = table[item] as Table.TableChild;
            tableChild.TopAttach = y;
            tableChild.BottomAttach = y + 1;
            tableChild.LeftAttach = x;
            tableChild.RightAttach = x + 1;
            
            // Each widget spans one cell and fills it in both directions but, without Expand,
            // takes no share of extra table space.
            tableChild.XOptions = AttachOptions.Fill ;
            tableChild.YOptions = AttachOptions.Fill ;
        }
    }
}
