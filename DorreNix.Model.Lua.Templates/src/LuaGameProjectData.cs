/*
 * Builds the Lua source of a module whose create function rebuilds a game project's node tree and
 * animation, and exposes a separate Lua helper module as a static string. TransformText writes a
 * fixed prelude, then the root object, its children and the timeline action, then sets
 * result['root'] to the root's name and returns the accumulated text. The created result table
 * takes the helper module as its metatable, so the helper's __index can resolve node names against
 * result.root. The helper text also supplies the frame factory functions that the prelude binds to
 * locals.
 */
#pragma warning disable 1591

namespace DorreNix.Model.Lua.Templates {
    using System;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "12.0.0.0")]
    public class LuaGameProjectData : LuaNodeObject {
        
        /// <summary>
        /// Lua头文件
        /// </summary>
        public static string LuaHeader {
            get {
                // Returns the same static string each time; its line endings were already
                // normalised to \n when the field was initialised.
                return luaHeader;
            }
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText() {
            // The prelude binds each luaExtend frame factory to a local and opens Result.create
            // without closing it, so every later Write lands inside that function body. Setting
            // luaExtend as the metatable of result makes reads of missing keys on result go
            // through luaExtend.__index.
            this.Write("--------------------------------------------------------------\n-- 该文件由DorreNix, 使用自动化工具自动生成, 请不要修改该文件\n-- 所有修改都会被丢弃.\n--------------------------------------------------------------\n\nlocal luaExtend = require \"LuaExtend.lua\"\nlocal CreatePositionFrame = luaExtend.CreatePositionFrame\nlocal CreateVisibleFrame = luaExtend.CreateVisibleFrame\nlocal CreateColorFrame = luaExtend.CreateColorFrame\nlocal CreateEventFrame = luaExtend.CreateEventFrame\nlocal CreateInnerActionFrame = luaExtend.CreateInnerActionFrame\nlocal CreateAlphaFrame = luaExtend.CreateAlphaFrame\nlocal CreateZOrderFrame = luaExtend.CreateZOrderFrame\nlocal CreateScaleFrame = luaExtend.CreateScaleFrame\nlocal CreateRotationSkewFrame = luaExtend.CreateRotationSkewFrame\nlocal CreateAnchorPointFrame = luaExtend.CreateAnchorPointFrame\nlocal CreateTextureFrame = luaExtend.CreateTextureFrame\n\n------------------------------------------------------------\n--调用说明, create函数需要提供一个Function, 在构建场景的过程中,\n--用来查找回调函数, 函数签名\n--Callback callBackProvider(luaFileName, node, callbackName)\n--返回对应的回调函数\n------------------------------------------------------------\n\n-- using for layout to decrease count of local variables\nlocal layout = nil\nlocal localLuaFile = nil\nlocal innerCSD = nil\nlocal innerProject = nil\n\nlocal Result = {}\n-- 创建当前csd \nfunction Result.create(callBackProvider)\n\nlocal result={}\nsetmetatable(result, luaExtend)\n");
            
// The root object is written first, so its Lua code comes before the code for its children.
WriteObject(LuaObjectSerializer.GameProjectData.ObjectData);
            
// Children are written before the animation section, so node code comes before any frame that
// takes a node argument.
WriteChildren(LuaObjectSerializer.GameProjectData.ObjectData);
            
// Writes nothing when no serializer is found for the animation data.
WriteTimelineAction(LuaObjectSerializer.GameProjectData.Animation);
            
            this.Write("\r\nresult[\'root\'] = ");
            
            // The root object data is cast to BaseObjectData to read its Name, and GetNameString
            // turns it into the Lua text assigned here. The helper's __index reads table.root as
            // the start of every name lookup, so this line must come before any such lookup at run
            // time.
            this.Write(this.ToStringHelper.ToStringWithCulture(GetNameString(((DorreNix.Model.DataModel.BaseObjectData)LuaObjectSerializer.GameProjectData.ObjectData).Name)));
            
            // Closes Result.create, makes it return the result table, and ends the module by
            // returning Result, so a caller requires the module and then calls
            // Result.create(callBackProvider).
            this.Write("\r\nreturn result;\r\nend\r\n\r\nreturn Result\r\n\r\n");
            // Returns everything written into GenerationEnvironment by the Write calls above.
            return this.GenerationEnvironment.ToString();
        }

        /// <summary>
        /// 写入 timelineanction 段
        /// </summary>
        /// <param name="timelineAction"></param>
        private void WriteTimelineAction(DorreNix.Model.DataModel.TimelineActionData timelineAction)
        {
            // The serializer is chosen from the timeline action data; null means the manager has
            // none for it.
            var animationSerializer = LuaObjectManager.GetSerializer(timelineAction);
            if (animationSerializer != null)
            {
                // The marker comment is written only when a serializer exists, so the output never
                // gets an empty animation section.
                this.Write("\r\n--Create Animation\r\n");
                // CreateObject runs before InitializeObject, so the object exists before it is set
                // up.
                animationSerializer.CreateObject(timelineAction);
                animationSerializer.InitializeObject(timelineAction);
            }
        }

        /// <summary>
        /// In __index, a key is first read from root, then looked up as a direct child, then
        /// searched level by level through descendants by getChildInSubNodes, and any node found is
        /// stored on root under that key. Example: for a node two levels below a child of root, the
        /// direct lookup fails, the first level's getChildByName finds it, and later reads return
        /// root[key] at once. getChildInSubNodes returns nil once a level has no nodes.
        /// CreateInnerActionFrame uses singleFrameIndex when innerActionType is 2 and otherwise
        /// sets enterWithName and animationName. Replace turns \r\n into \n whatever line endings
        /// the source file has.
        /// </summary>
        private static readonly string luaHeader = @"
--add LuaScript to search path.
cc.FileUtils:getInstance():addSearchPath('LuaScript/')

-- used as metaTable
local luaExtend = {}

local function getChildInSubNodes(nodeTable, key)
    if #nodeTable == 0 then
        return nil
    end
    local child = nil
    local subNodeTable = {}
    for _, v in ipairs(nodeTable) do
        child = v:getChildByName(key)
        if (child) then
            return child
        end
    end
    for _, v in ipairs(nodeTable) do
        local subNodes = v:getChildren()
        if #subNodes ~= 0 then
            for _, v1 in ipairs(subNodes) do
                table.insert(subNodeTable, v1)
            end
        end
    end
    return getChildInSubNodes(subNodeTable, key)
end

luaExtend.__index = function(table, key)
local root = table.root
local child = root[key]
    if child then
        return child
    end

    child = root:getChildByName(key)
    if child then
        root[key] = child
        return child
    end

    child = getChildInSubNodes(root:getChildren(), key)
    if child then root[key] = child end
    return child
end
-- used as metaTable

-- PositionFrame create
luaExtend.CreatePositionFrame = function(frameIndex, tween, x, y, node)
    local frame = ccs.PositionFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setX(x)
    frame:setY(y)
    frame:setNode(node)
    return frame
end
-- PositionFrame create

-- VisibleFrame create
luaExtend.CreateVisibleFrame = function(frameIndex, tween, visible, node)
    local frame = ccs.VisibleFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setVisible(visible)
    frame:setNode(node)
    return frame
end
-- VisibleFrame create

-- ColorFrame create
luaExtend.CreateColorFrame = function(frameIndex, tween, color, node)
    local frame = ccs.ColorFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setColor(color)
    frame:setNode(node)
    return frame
end
-- ColorFrame create

-- EventFrame create
luaExtend.CreateEventFrame = function(frameIndex, tween, event, node)
    local frame = ccs.EventFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setEvent(event)
    frame:setNode(node)
    return frame
end
-- EventFrame create

-- InnerActionFrame create
luaExtend.CreateInnerActionFrame = function(frameIndex, tween, innerActionType, animationName,  singleFrameIndex, node)
    local frame = ccs.InnerActionFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setInnerActionType(innerActionType)
    if innerActionType == 2 then
    	frame:setSingleFrameIndex(singleFrameIndex)
    else
        frame:setEnterWithName(true)
        frame:setAnimationName(animationName)
    end

    frame:setNode(node)
    return frame
end
-- InnerActionFrame create

-- AlphaFrame create
luaExtend.CreateAlphaFrame = function(frameIndex, tween, alpha, node)
    local frame = ccs.AlphaFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setAlpha(alpha)
    frame:setNode(node)
    return frame
end
-- AlphaFrame create

-- ZOrderFrame create
luaExtend.CreateZOrderFrame = function(frameIndex, tween, zOrder, node)
    local frame = ccs.ZOrderFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setZOrder(zOrder)
    frame:setNode(node)
    return frame
end
-- ZOrderFrame create

-- ScaleFrame create
luaExtend.CreateScaleFrame = function(frameIndex, tween, scaleX, scaleY, node)
    local frame = ccs.ScaleFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setScaleX(scaleX)
    frame:setScaleY(scaleY)
    frame:setNode(node)
    return frame
end
-- ScaleFrame create

-- RotationSkewFrame create
luaExtend.CreateRotationSkewFrame = function(frameIndex, tween, skewX, skewY, node)
    local frame = ccs.RotationSkewFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setSkewX(skewX)
    frame:setSkewY(skewY)
    frame:setNode(node)
    return frame
end
-- RotationSkewFrame create

-- AnchorPointFrame create
luaExtend.CreateAnchorPointFrame = function(frameIndex, tween, anchorPoint, node)
    local frame = ccs.AnchorPointFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setAnchorPoint(anchorPoint)
    frame:setNode(node)
    return frame
end
-- AnchorPointFrame create

-- TextureFrame create
luaExtend.CreateTextureFrame = function(frameIndex, tween, textureFilePath, node)
    local frame = ccs.TextureFrame:create()
    frame:setFrameIndex(frameIndex)
    frame:setTween(tween)
    frame:setTextureName(textureFilePath)
    frame:setNode(node)
    return frame
end
-- TextureFrame create

return luaExtend
".Replace("\r\n", "\n");
    }
}

#pragma warning restore 1591
