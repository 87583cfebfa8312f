/*
 * Shows the properties of the current selection in a property grid that is this box's only child.
 * Both selection-change events lead into OnSelectedObjectChange. That method skips a repeated
 * single object and flags whether any node sits in a page or list view. It also treats a lone
 * parentless node as a file root and passes the list, both flags and a file title to the grid. A
 * refresh event only reloads the grid's data, and a project change empties the grid.
 */
using System.Linq;
using Gdk;
using Gtk;
using DorreNix.Model.Event;
using DorreNix.Model.ViewModel;
using DorreNix.Core.ProjectsOperations;
using static DorreNix.Core.Services;
using DorreNix.Lib.Prism;
using DorreNix.ToolKit;
using System.Collections.Generic;
using DorreNix.Projects;
using DorreNix.Model.Visiter;
using DorreNix.Model;
using Modules.Communal.MultiLanguage;
using DorreNix.Core;
using System;

namespace Modules.Communal.PropertyGrid.View
{
    public class PropertyUC : EventBox
    {
        DorreNix.ToolKit.PropertyGrid propertyGrid;
        public PropertyUC()
        {
            eventAggregator = Services.EventsService;
            eventAggregator.GetEvent<SelectedVisualObjectsChangeEvent>().Subscribe(SelectedVisualObjectsChangeEventHandle);
            eventAggregator.GetEvent<SelectedObjectsChangeEvent>().Subscribe(SelectedObjectsChangeEventHandle);
            eventAggregator.GetEvent<PropertyViewRefreshEvent>().Subscribe(PropertyViewRefresh);
            Services.ProjectOperations.CurrentProjectChanged += ProjectOperations_CurrentProjectChanged;
            this.WidthRequest = 350;
            propertyGrid = new DorreNix.ToolKit.PropertyGrid();
            this.Add(propertyGrid);
            propertyGrid.Show();
        }


        void ProjectOperations_CurrentProjectChanged(object sender, ProjectEventArgs e)
        {
            // Cleared so that the first selection in the new project is never taken for a repeat
            // of an object from the old one.
            this.CurrentObject = null;
            // Clears the grid, with no file title; with no objects the page-view flag has no
            // effect.
            propertyGrid.SetCurrentObject(null, true, false, string.Empty);
            propertyGrid.Show();
        }

        void PropertyViewRefresh(PropertyViewRefreshArgs args)
        {
            propertyGrid.RefreshData();
        }
        void SelectedObjectsChangeEventHandle(SelectedObjectsChangeEventArgs args)
        {
            OnSelectedObjectChange(args.SelectedObject);
        }
        void SelectedVisualObjectsChangeEventHandle(SelectedVisualObjectsChangeEventArgs args)
        {
            // Events already marked Handled are ignored. The selection is copied to a list so the
            // single-object checks and the loop below can index and enumerate it.
            if (!args.Handled)
            {
                OnSelectedObjectChange(args.SelectedObject.ToList(), args.SelectedObject.Count);
            }
        }

        void OnSelectedObjectChange(IList<object> objectList, int selectCount = 1)
        {
            // A lone object that is the same reference as the remembered one returns early, so the
            // grid is not rebuilt. Any other count forgets the remembered object. For example,
            // selecting A, then A and B, then A again redisplays A.
            if (objectList != null && objectList.Count == 1)
            {
                if (CurrentObject == objectList.First())
                {
                    return;
                }
                CurrentObject = objectList.First();
            }
            if (objectList.Count != 1)
            {
                CurrentObject = null;
            }
            // Set when the parent of any selected node, not only the first, is a page view or list
            // view; non-node items are skipped.
            bool isInPageView = false;
            foreach (var item in objectList)
            {
                NodeObject node = item as NodeObject;
                if (node != null)
                {
                    if (node.Parent is PageViewObject || node.Parent is ListViewObject)
                    {
                        isInPageView = true;
                    }
                }
            }
            // A title is built only for exactly one NodeObject with a null Parent. Its wording
            // follows the project type string, compared with NodeType's Scene, Layer and Entity
            // names. It stays empty when none match, while isSceneFile stays true.
            bool isSceneFile = false;
            string fileName = string.Empty;
            if (objectList.Count == 1)
            {
                NodeObject node = objectList.FirstOrDefault() as NodeObject;
                if (node != null && node.Parent == null)
                {
                    isSceneFile = true;

                    string typeStr = GameProjectVisiter.GetProjectType(Services.ProjectOperations.CurrentSelectedProject);
                    if (NodeType.Scene.ToString() == typeStr)
                        fileName = LanguageInfo.NewFile_Scene + LanguageInfo.Display_File;
                    else
                    {
                        if (NodeType.Layer.ToString() == typeStr)
                            fileName = LanguageInfo.NewFile_Layer + LanguageInfo.Display_File;
                        else
                        {
                            if (NodeType.Entity.ToString() == typeStr)
                                fileName = LanguageInfo.Display_Component_Entity + LanguageInfo.Display_File;
                        }
                    }
                }
            }
            propertyGrid.SetCurrentObject(objectList, isInPageView, isSceneFile, fileName);
            propertyGrid.Show();
        }
        private IEventAggregator eventAggregator;

        #region 属性

        /// <summary>
        /// Holds the last single selected object, or null after a multiple or empty selection or a
        /// project change.
        /// </summary>
        public object CurrentObject
        {
            get { return currentObject; }
            set { currentObject = value; }
        }

        #endregion

        #region 常量、字段
        private object currentObject;
        private readonly Gdk.Color controlBrush = new Gdk.Color(74, 74, 74);

        #endregion

    }
}
