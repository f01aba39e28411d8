/*
 * Builds and returns one fully populated ProjectConfig from literal values, reading no inputs and
 * no class state. It first assembles four browser field editors as HTML and script templates: a
 * sprite-sheet icon picker, a code editor, a rich text editor and an HSV colour picker. It then
 * fills in branding and links, bookmarks, a six-stage tutorial, the colour theme, four scheduled
 * jobs, six permission roles, the user database settings, two file converters and two script
 * plugin libraries. Each collection is built as a List and copied out with ToArray only after all
 * its entries are added, so an entry added later would not appear in the config.
 */
using System;
using System.Collections.Generic;
using ZenriNex;
using ObleRen;
using System.Drawing;
using static ObleRen.Workspace;
using static ObleRen.TutorialMgr;
using TutorialMgr = ObleRen.TutorialMgr;

namespace DbfApp
{
    public partial class InstanceGenerator
    {
        /// <summary>
        /// Every call creates new objects and caches nothing, so each caller gets its own
        /// ProjectConfig. The method calls Add directly on FileConverters and ScriptPlugins, so a
        /// newly constructed ProjectConfig must already have those collections.
        /// </summary>
        public ProjectConfig CreateProjectConfig()
        {
            // Collects the four viewer configs. They are added in the order icon, code, rich text,
            // colour just before the section ends, and that is the order of the array stored in
            // CustomFieldViewers.
            List<ProjectConfig.CustomFieldViewerConfig> customFieldViewers = new List<ProjectConfig.CustomFieldViewerConfig>();

            // --------------------------------- Custom Field Viewers ---------------------------------

            ProjectConfig.CustomFieldViewerConfig iconViewConfig = new ProjectConfig.CustomFieldViewerConfig();
            // Each viewer has two levels: a CustomFieldViewerConfig holding an array of
            // platform-specific configs, each pairing a PlatformTypes value with a provider. All
            // four viewers here have exactly one entry, an HtmlFieldEditor for DesktopBrowser.
            ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig iconSpecificViewConfig = new ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig();
            // The icon editor works on one sprite sheet, smallicons.png.aspx, made of 16-pixel
            // cells. The view shows the sheet at natural size and crops it to a single cell. The
            // picker shows it at 416 px wide, twice the 208 px used for the real-size preview, so
            // each cell covers a 32-pixel square under the mouse. The stored value is an
            // eight-digit cell code.
            HtmlFieldEditor iconHtmlFieldEditor = new HtmlFieldEditor();
            // These dimensions are slightly larger than the 330 by 300 pixel block that EditorHTML
            // below lays out.
            iconHtmlFieldEditor.Height = 320;
            iconHtmlFieldEditor.Width = 340;

            // The outer div is clipped to 16×16 pixels, and the script moves the image behind it.
            // The first four characters of the value are the column and the next four the row;
            // each is parsed in base 10 and multiplied by 16. For example, "00030002" gives left
            // -48px and top -32px, which shows column 3, row 2. An empty value hides the image.
            // The element id joins ~ROW~ and ~FIELD~ so that several rows on one page get distinct
            // ids.
            iconHtmlFieldEditor.ViewHTML = "<div style=\"position:relative; overflow: hidden; width: 16px; height: 16px\"><img id=\"~ROW~~FIELD~_iconview\" src=\"smallicons.png.aspx\" style=\"position: relative; left:0px; top:0px\"></div> <script type=\"text/javascript\"> var el = document.getElementById(\"~ROW~~FIELD~_iconview\"); el.style.left = (-parseInt(\"~VALUE~\".substring(0,4), 10)*16).toString() + \"px\"; el.style.top = (-parseInt(\"~VALUE~\".substring(4,8), 10)*16).toString() + \"px\";  if (\"~VALUE~\"==\"\") el.style.display=\"none\"; </script>";
            iconHtmlFieldEditor.allowTextEdit = false;
            // moveBox snaps the mouse position to the 32 px grid and moves the red selector and
            // the zoomed preview there. It then halves the position and divides by 16 to get the
            // cell index, zero-padded to four digits. For example, offsets 70 and 40 snap to 64
            // and 32, which gives cells 2 and 1 and the code "00020001", the same format ViewHTML
            // parses. Clicking the scroller or Close sends selCode to parent.setFormFieldValue.
            // When document.all is absent, the selector blinks (shown 500 ms, hidden 100 ms) and
            // offsets come from clientX/clientY plus the scroller's scroll position.
            iconHtmlFieldEditor.EditorHTML = @"<script type=""text/javascript"">
    isMozilla = (document.all) ? 0 : 1;

    if (isMozilla)
    {
        document.captureEvents(Event.MOUSEDOWN | Event.MOUSEMOVE | Event.MOUSEUP);
        setTimeout(""flash()"", 500);
    }
    
    function flash()
    {
		var sel = document.getElementById(""selector"");
		if (sel.style.display == ""none"")
		{
			sel.style.display = ""inline"";
	        setTimeout(""flash()"", 500);
		}
		else
		{
			sel.style.display = ""none"";
	        setTimeout(""flash()"", 100);
		}
    	
    }

	var selCode = ""~VALUE~"";

	function setSelection(code)
	{
		
	}
	
	setSelection(selCode);
	
	function selectIcon(e)
	{
		parent.setFormFieldValue('~FIELD~', selCode, selCode);
	}
	
	function moveBox(e)
	{
		var offsetX = isMozilla ? (e.clientX+document.getElementById('scroller').scrollLeft) : e.offsetX;
		var offsetY = isMozilla ? (e.clientY+document.getElementById('scroller').scrollTop) : e.offsetY;
		var sel = document.getElementById(""selector"");
		sel.style.left = (Math.floor(offsetX / 32)*32)+ ""px"";		
		sel.style.top = (Math.floor(offsetY / 32)*32)+ ""px"";	
		var selImg = document.getElementById(""currselimage"");
		selImg.style.left = ""-"" + (Math.floor(offsetX / 32)*32)+ ""px"";
		selImg.style.top = ""-"" + (Math.floor(offsetY / 32)*32)+ ""px"";
		//var pos = document.getElementById(""pos"")
		//pos.innerText = offsetX + "", "" + offsetY;

		selImg = document.getElementById(""currselimage_realsize"");
		selImg.style.left = ""-"" + ((Math.floor(offsetX / 32)*32) / 2)+ ""px"";
		selImg.style.top = ""-"" + ((Math.floor(offsetY / 32)*32) / 2) + ""px"";

		var x = ((Math.floor(offsetX / 32)*32) / 2) / 16;
		var y = ((Math.floor(offsetY / 32)*32) / 2) / 16;
		var sx = x.toString();
		var sy = y.toString();
		while (sx.length<4) sx = ""0"" + sx;
		while (sy.length<4) sy = ""0"" + sy;
		selCode = sx + sy;
	}
</script>

<div style=""width:330px; height:300px; background-color:white"">
<div id=""scroller"" style=""box-shadow: 3px 3px 3px #888; position:absolute; left:0px; top:0px; width:230px; height:300px; overflow:scroll"" onclick=""selectIcon(event)"">
<img alt=""icons"" style=""width:416px; left:0px; top:0px; z-index:100"" src=""smallicons.png.aspx"" onmousemove=""moveBox(event)"" >
<div id=""selector"" style=""z-index:2; box-shadow: 3px 3px 3px #888; --webkit-box-shadow: 3px 3px 3px #888; border: 2px red solid; width: 32px; height: 32px; position:absolute; top:0px; left: 0px""></div>
</div>

<div id=""currselection"" style=""overflow:hidden; position:absolute; left:240px; width:32px; height:32px; border: 2px black dotted"">
<img alt=""currselimage"" style=""position:relative"" id=""currselimage"" width=""416px"" src=""smallicons.png.aspx"">
</div>
<div id=""currselection_realsize"" style=""overflow:hidden; position:absolute; left:240px; top: 60px; width:16px; height:16px; "">
<img alt=""currselimage"" style=""position:relative"" id=""currselimage_realsize"" width=""208px"" src=""smallicons.png.aspx"">
</div>
<button style=""position:absolute; top:90px; left:240px"" onclick=""selectIcon(event)"">Close</button>
</div>
";
            // Passes the same tokens as query parameters to a standalone picker page. The other
            // three editors follow the same pattern with their own page. ~FIELDSAFE~ and ~FORMAT~
            // appear only in these URLs, never in the inline HTML.
            iconHtmlFieldEditor.IFrameURL = "IconSel/iconsel2.htm?FIELD=~FIELD~&VALUE=~VALUE~&FIELDSAFE=~FIELDSAFE~&FORMAT=~FORMAT~";
            iconSpecificViewConfig.Provider = iconHtmlFieldEditor;
            // DesktopBrowser is the only platform any of the four viewers registers.
            iconSpecificViewConfig.Platform = PlatformTypes.DesktopBrowser;
            iconViewConfig.Enabled = true;
            iconViewConfig.Name = "Icon Selector";
            // This is a one-element array. Supporting another platform means adding another
            // platform-specific entry with its own provider, not changing this one.
            iconViewConfig.Platforms = new ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig[1] { iconSpecificViewConfig };

            // Code editor viewer: the stored value is script text, edited in CodeMirror with the
            // scripting mode loaded from dbfscript.js.
            ProjectConfig.CustomFieldViewerConfig codeEditorConfig = new ProjectConfig.CustomFieldViewerConfig();
            ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig codeSpecificViewConfig = new ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig();
            HtmlFieldEditor codeHtmlFieldEditor = new HtmlFieldEditor();
            codeHtmlFieldEditor.Height = 300;
            codeHtmlFieldEditor.Width = 300;
            // The view is the value alone, with no wrapper element, unlike the icon and colour
            // views.
            codeHtmlFieldEditor.ViewHTML = "~VALUE~";
            codeHtmlFieldEditor.allowTextEdit = false;
            // The textarea's id and name are both the field token, which is how
            // attachCodeMirror('~FIELD~') finds it. The textarea starts with ~VALUE~ as its
            // content. Its onchange reports the field name through changed(). The ?v=3.2 suffix is
            // part of the asset URLs, so it must change together with the files it points to.
            codeHtmlFieldEditor.EditorHTML = @"
<link rel=""stylesheet"" href=""CodeMirror/codemirror.css?v=3.2"">
<script src=""CodeMirror/codemirror-compressed.js?v=3.2"" type=""text/javascript""></script>
<script src=""CodeMirror/dbfscript.js?v=3.2"" type=""text/javascript""></script>

<div style=""background: white; overflow: hidden; font-size: 10pt"">
<textarea onchange=""changed('~FIELD~')"" id='~FIELD~' style=""width: 700px; height:500px"" name='~FIELD~'>~VALUE~</textarea>
</div>

<script type=""text/javascript"">
	  // we have to delay this because of a bug in IE.
	  // in IE the textarea doesn't have proper layout at this point when it's embedded in a table,
	  // so it's too early to set it up.
	  setTimeout(function() {
		attachCodeMirror('~FIELD~');
	  }, 10);
	  // test XP
</script>

    
";
            // Same query-string layout as the icon picker's URL, pointing at the CodeMirror editor
            // page.
            codeHtmlFieldEditor.IFrameURL = "CodeMirror/editctl.htm?FIELD=~FIELD~&VALUE=~VALUE~&FIELDSAFE=~FIELDSAFE~&FORMAT=~FORMAT~";
            codeSpecificViewConfig.Provider = codeHtmlFieldEditor;
            codeSpecificViewConfig.Platform = PlatformTypes.DesktopBrowser;
            codeEditorConfig.Enabled = true;
            codeEditorConfig.Name = "Code Editor";
            codeEditorConfig.Platforms = new ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig[1] { codeSpecificViewConfig };

            // Rich text viewer: same layout as the code editor, except that the textarea is turned
            // into a nicEdit panel instead of CodeMirror.
            ProjectConfig.CustomFieldViewerConfig richTextIconViewConfig = new ProjectConfig.CustomFieldViewerConfig();
            ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig richTextSpecificViewConfig = new ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig();
            HtmlFieldEditor richTextHtmlFieldEditor = new HtmlFieldEditor();
            richTextHtmlFieldEditor.Height = 300;
            richTextHtmlFieldEditor.Width = 300;
            richTextHtmlFieldEditor.ViewHTML = "~VALUE~";
            richTextHtmlFieldEditor.allowTextEdit = false;
            // bkLib.onDomLoaded runs the setup only after the DOM is ready. panelInstance then
            // replaces the textarea whose id is the field token with a full-toolbar editor, capped
            // at 500 px tall and using the icon sprite from the RichEdit folder. As in the code
            // editor, onchange calls changed() with the field name.
            richTextHtmlFieldEditor.EditorHTML = @"<script src=""RichEdit/nicEdit.js"" type=""text/javascript""></script>
<script type=""text/javascript"">
bkLib.onDomLoaded(function() {
	new nicEditor({fullPanel : true, maxHeight: 500, iconsPath : 'RichEdit/nicEditorIcons.gif'}).panelInstance('~FIELD~')
});

</script>
<div style=""width: 700px; background-color: white"">
<textarea onchange=""changed('~FIELD~')"" id='~FIELD~' style=""width: 700px; height:500"" name='~FIELD~'>~VALUE~</textarea>
</div>
";
            // Same query-string layout again, pointing at the RichEdit page.
            richTextHtmlFieldEditor.IFrameURL = "RichEdit/editctl.htm?FIELD=~FIELD~&VALUE=~VALUE~&FIELDSAFE=~FIELDSAFE~&FORMAT=~FORMAT~";
            richTextSpecificViewConfig.Provider = richTextHtmlFieldEditor;
            richTextSpecificViewConfig.Platform = PlatformTypes.DesktopBrowser;
            richTextIconViewConfig.Enabled = true;
            richTextIconViewConfig.Name = "Rich Edit";
            richTextIconViewConfig.Platforms = new ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig[1] { richTextSpecificViewConfig };

            // Colour viewer: the stored value is a CSS colour string. Viewing paints a swatch next
            // to the text, and editing opens an HSV picker whose result is written back as an
            // uppercase "#RRGGBB" string.
            ProjectConfig.CustomFieldViewerConfig colorIconViewConfig = new ProjectConfig.CustomFieldViewerConfig();
            ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig colorSpecificViewConfig = new ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig();
            // Picker flow: on window load, makeColorSelectors wraps every input with class "color"
            // (here only currVal) in a 200 px saturation/value square, a hue strip, a preview box
            // and the text box itself. It then loads ~VALUE~ into currVal, with "%23" turned back
            // into "#". Colour state lives in two globals, rgb and hsv, with components from 0 to
            // 1. Drags change hsv and call hsvChanged; typed text changes rgb and calls
            // rgbChanged. Both recompute the other form, then colorChanged redraws everything. OK
            // sends getValue() to parent.setFormFieldValue, and Reset sends an empty string.
            HtmlFieldEditor colorHtmlFieldEditor = new HtmlFieldEditor();
            // Taller than the other editors because the selector block alone is 275 px high plus
            // 15 px padding on each side, and the buttons sit below it.
            colorHtmlFieldEditor.Height = 380;
            colorHtmlFieldEditor.Width = 300;
            // Any CSS colour string works here: "#FF8800" paints an orange swatch followed by the
            // text "#FF8800". The three non-breaking spaces give the span its width.
            colorHtmlFieldEditor.ViewHTML = "<span style=\"background-color:~VALUE~\">&nbsp;&nbsp;&nbsp</span> ~VALUE~";
            colorHtmlFieldEditor.allowTextEdit = false;
            // hexToRgb accepts 3 or 6 hex digits with an optional "#"; 3-digit forms double each
            // digit, so "#f80" becomes 1, 0.533, 0. Bad input returns the default, which
            // inputBoxChanged sets to black. trackDrag clamps drag coordinates to 0 through 199.
            // On the square, x/199 gives value and 1-y/199 gives saturation; on the strip, y/199
            // gives hue. A drag at (99,0) yields v≈0.497 and s=1. The crosshair is 21 px wide, so
            // it is placed at v*199-10 to centre it. hsvToRgb treats sextant 6 (hue 1) like
            // sextant 0.
            colorHtmlFieldEditor.EditorHTML = @"<html>
<script>
// A few configuration settings
var CROSSHAIRS_LOCATION = 'crosshairs.png';
var HUE_SLIDER_LOCATION = 'h.png';
var HUE_SLIDER_ARROWS_LOCATION = 'position.png';
var SAT_VAL_SQUARE_LOCATION = 'sv.png';

// Here are some boring utility functions. The real code comes later.

function hexToRgb(hex_string, default_)
{
    if (default_ == undefined)
    {
        default_ = null;
    }

    if (hex_string.substr(0, 1) == '#')
    {
        hex_string = hex_string.substr(1);
    }
    
    var r;
    var g;
    var b;
    if (hex_string.length == 3)
    {
        r = hex_string.substr(0, 1);
        r += r;
        g = hex_string.substr(1, 1);
        g += g;
        b = hex_string.substr(2, 1);
        b += b;
    }
    else if (hex_string.length == 6)
    {
        r = hex_string.substr(0, 2);
        g = hex_string.substr(2, 2);
        b = hex_string.substr(4, 2);
    }
    else
    {
        return default_;
    }
    
    r = parseInt(r, 16);
    g = parseInt(g, 16);
    b = parseInt(b, 16);
    if (isNaN(r) || isNaN(g) || isNaN(b))
    {
        return default_;
    }
    else
    {
        return {r: r / 255, g: g / 255, b: b / 255};
    }
}

function rgbToHex(r, g, b, includeHash)
{
    r = Math.round(r * 255);
    g = Math.round(g * 255);
    b = Math.round(b * 255);
    if (includeHash == undefined)
    {
        includeHash = true;
    }
    
    r = r.toString(16);
    if (r.length == 1)
    {
        r = '0' + r;
    }
    g = g.toString(16);
    if (g.length == 1)
    {
        g = '0' + g;
    }
    b = b.toString(16);
    if (b.length == 1)
    {
        b = '0' + b;
    }
    return ((includeHash ? '#' : '') + r + g + b).toUpperCase();
}

var arVersion = navigator.appVersion.split(""MSIE"");
var version = parseFloat(arVersion[1]);

function fixPNG(myImage)
{
    if ((version >= 5.5) && (version < 7) && (document.body.filters)) 
    {
        var node = document.createElement('span');
        node.id = myImage.id;
        node.className = myImage.className;
        node.title = myImage.title;
        node.style.cssText = myImage.style.cssText;
        node.style.setAttribute('filter', ""progid:DXImageTransform.Microsoft.AlphaImageLoader""
                                        + ""(src=\'"" + myImage.src + ""\', sizingMethod='scale')"");
        node.style.fontSize = '0';
        node.style.width = myImage.width.toString() + 'px';
        node.style.height = myImage.height.toString() + 'px';
        node.style.display = 'inline-block';
        return node;
    }
    else
    {
        return myImage.cloneNode(false);
    }
}

function trackDrag(node, handler)
{
    function fixCoords(x, y)
    {
        var nodePageCoords = pageCoords(node);
        x = (x - nodePageCoords.x) + document.documentElement.scrollLeft;
        y = (y - nodePageCoords.y) + document.documentElement.scrollTop;
        if (x < 0) x = 0;
        if (y < 0) y = 0;
        if (x > node.offsetWidth - 1) x = node.offsetWidth - 1;
        if (y > node.offsetHeight - 1) y = node.offsetHeight - 1;
        return {x: x, y: y};
    }
    function mouseDown(ev)
    {
        var coords = fixCoords(ev.clientX, ev.clientY);
        var lastX = coords.x;
        var lastY = coords.y;
        handler(coords.x, coords.y);

        function moveHandler(ev)
        {
            var coords = fixCoords(ev.clientX, ev.clientY);
            if (coords.x != lastX || coords.y != lastY)
            {
                lastX = coords.x;
                lastY = coords.y;
                handler(coords.x, coords.y);
            }
        }
        function upHandler(ev)
        {
            myRemoveEventListener(document, 'mouseup', upHandler);
            myRemoveEventListener(document, 'mousemove', moveHandler);
            myAddEventListener(node, 'mousedown', mouseDown);
        }
        myAddEventListener(document, 'mouseup', upHandler);
        myAddEventListener(document, 'mousemove', moveHandler);
        myRemoveEventListener(node, 'mousedown', mouseDown);
        if (ev.preventDefault) ev.preventDefault();
    }
    myAddEventListener(node, 'mousedown', mouseDown);
    node.onmousedown = function(e) { return false; };
    node.onselectstart = function(e) { return false; };
    node.ondragstart = function(e) { return false; };
}

var eventListeners = [];

function findEventListener(node, event, handler)
{
    var i;
    for (i in eventListeners)
    {
        if (eventListeners[i].node == node && eventListeners[i].event == event
         && eventListeners[i].handler == handler)
        {
            return i;
        }
    }
    return null;
}
function myAddEventListener(node, event, handler)
{
    if (findEventListener(node, event, handler) != null)
    {
        return;
    }

    if (!node.addEventListener)
    {
        node.attachEvent('on' + event, handler);
    }
    else
    {
        node.addEventListener(event, handler, false);
    }

    eventListeners.push({node: node, event: event, handler: handler});
}

function removeEventListenerIndex(index)
{
    var eventListener = eventListeners[index];
    delete eventListeners[index];
    
    if (!eventListener.node.removeEventListener)
    {
        eventListener.node.detachEvent('on' + eventListener.event,
                                       eventListener.handler);
    }
    else
    {
        eventListener.node.removeEventListener(eventListener.event,
                                               eventListener.handler, false);
    }
}

function myRemoveEventListener(node, event, handler)
{
    removeEventListenerIndex(findEventListener(node, event, handler));
}

function cleanupEventListeners()
{
    var i;
    for (i = eventListeners.length; i > 0; i--)
    {
        if (eventListeners[i] != undefined)
        {
            removeEventListenerIndex(i);
        }
    }
}
myAddEventListener(window, 'unload', cleanupEventListeners);

function hsvToRgb(hue, saturation, value)
{
    var red;
    var green;
    var blue;
    if (value == 0.0)
    {
        red = 0;
        green = 0;
        blue = 0;
    }
    else
    {
        var i = Math.floor(hue * 6);
        var f = (hue * 6) - i;
        var p = value * (1 - saturation);
        var q = value * (1 - (saturation * f));
        var t = value * (1 - (saturation * (1 - f)));
        switch (i)
        {
            case 1: red = q; green = value; blue = p; break;
            case 2: red = p; green = value; blue = t; break;
            case 3: red = p; green = q; blue = value; break;
            case 4: red = t; green = p; blue = value; break;
            case 5: red = value; green = p; blue = q; break;
            case 6: // fall through
            case 0: red = value; green = t; blue = p; break;
        }
    }
    return {r: red, g: green, b: blue};
}

function rgbToHsv(red, green, blue)
{
    var max = Math.max(Math.max(red, green), blue);
    var min = Math.min(Math.min(red, green), blue);
    var hue;
    var saturation;
    var value = max;
    if (min == max)
    {
        hue = 0;
        saturation = 0;
    }
    else
    {
        var delta = (max - min);
        saturation = delta / max;
        if (red == max)
        {
            hue = (green - blue) / delta;
        }
        else if (green == max)
        {
            hue = 2 + ((blue - red) / delta);
        }
        else
        {
            hue = 4 + ((red - green) / delta);
        }
        hue /= 6;
        if (hue < 0)
        {
            hue += 1;
        }
        if (hue > 1)
        {
            hue -= 1;
        }
    }
    return {
        h: hue,
        s: saturation,
        v: value
    };
}

function pageCoords(node)
{
    var x = node.offsetLeft;
    var y = node.offsetTop;
    var parent = node.offsetParent;
    while (parent != null)
    {
        x += parent.offsetLeft;
        y += parent.offsetTop;
        parent = parent.offsetParent;
    }
    return {x: x, y: y};
}

// The real code begins here.
var huePositionImg = document.createElement('img');
huePositionImg.galleryImg = false;
huePositionImg.width = 35;
huePositionImg.height = 11;
huePositionImg.src = HUE_SLIDER_ARROWS_LOCATION;
huePositionImg.style.position = 'absolute';

var hueSelectorImg = document.createElement('img');
hueSelectorImg.galleryImg = false;
hueSelectorImg.width = 35;
hueSelectorImg.height = 200;
hueSelectorImg.src = HUE_SLIDER_LOCATION;
hueSelectorImg.style.display = 'block';

var satValImg = document.createElement('img');
var inputBox;
satValImg.galleryImg = false;
satValImg.width = 200;
satValImg.height = 200;
satValImg.src = SAT_VAL_SQUARE_LOCATION;
satValImg.style.display = 'block';

var crossHairsImg = document.createElement('img');
crossHairsImg.galleryImg = false;
crossHairsImg.width = 21;
crossHairsImg.height = 21;
crossHairsImg.src = CROSSHAIRS_LOCATION;
crossHairsImg.style.position = 'absolute';

var rgb, hsv

function colorChanged()
{
var hex = rgbToHex(rgb.r, rgb.g, rgb.b);
var hueRgb = hsvToRgb(hsv.h, 1, 1);
var hueHex = rgbToHex(hueRgb.r, hueRgb.g, hueRgb.b);
previewDiv.style.background = hex;
inputBox.value = hex;
satValDiv.style.background = hueHex;
crossHairs.style.left = ((hsv.v*199)-10).toString() + 'px';
crossHairs.style.top = (((1-hsv.s)*199)-10).toString() + 'px';
huePos.style.top = ((hsv.h*199)-5).toString() + 'px';
}
function rgbChanged()
{
hsv = rgbToHsv(rgb.r, rgb.g, rgb.b);
colorChanged();
}
function hsvChanged()
{
rgb = hsvToRgb(hsv.h, hsv.s, hsv.v);
colorChanged();
}
var previewDiv;
var satValDiv;
var crossHairs ;
var huePos ;

function makeColorSelector(ibox)
{
    inputBox = ibox;    
    var colorSelectorDiv = document.createElement('div');
    colorSelectorDiv.style.padding = '15px';
    colorSelectorDiv.style.position = 'relative';
    colorSelectorDiv.style.height = '275px';
    colorSelectorDiv.style.width = '250px';
    
    satValDiv = document.createElement('div');
    satValDiv.style.position = 'relative';
    satValDiv.style.width = '200px';
    satValDiv.style.height = '200px';
    var newSatValImg = fixPNG(satValImg);
    satValDiv.appendChild(newSatValImg);
    crossHairs = crossHairsImg.cloneNode(false);
    satValDiv.appendChild(crossHairs);
    function satValDragged(x, y)
    {
        hsv.s = 1-(y/199);
        hsv.v = (x/199);
        hsvChanged();
    }
    trackDrag(satValDiv, satValDragged)
    colorSelectorDiv.appendChild(satValDiv);

    var hueDiv = document.createElement('div');
    hueDiv.style.position = 'absolute';
    hueDiv.style.left = '230px';
    hueDiv.style.top = '15px';
    hueDiv.style.width = '35px';
    hueDiv.style.height = '200px';
    huePos = fixPNG(huePositionImg);
    hueDiv.appendChild(hueSelectorImg.cloneNode(false));
    hueDiv.appendChild(huePos);
    function hueDragged(x, y)
    {
        hsv.h = y/199;
        hsvChanged();
    }
    trackDrag(hueDiv, hueDragged);
    colorSelectorDiv.appendChild(hueDiv);
    
    previewDiv = document.createElement('div');
    previewDiv.style.height = '50px'
    previewDiv.style.width = '50px';
    previewDiv.style.position = 'absolute';
    previewDiv.style.top = '225px';
    previewDiv.style.left = '15px';
    previewDiv.style.border = '1px solid black';
    colorSelectorDiv.appendChild(previewDiv);
    
    myAddEventListener(inputBox, 'change', inputBoxChanged);
    inputBox.size = 8;
    inputBox.style.position = 'absolute';
    inputBox.style.right = '15px';
    inputBox.style.top = (225 + (25 - (inputBox.offsetHeight/2))).toString() + 'px';
    colorSelectorDiv.appendChild(inputBox);
    
    inputBoxChanged();
    
    return colorSelectorDiv;
}

function inputBoxChanged()
{
	rgb = hexToRgb(inputBox.value, {r: 0, g: 0, b: 0});
	rgbChanged();
}

function getValue()
{
	return currVal.value;
}

function makeColorSelectors(ev)
{
    var inputNodes = document.getElementsByTagName('input');
    var i;
    for (i = 0; i < inputNodes.length; i++)
    {
        var node = inputNodes[i];
        if (node.className != 'color')
        {
            continue;
        }
        var parent = node.parentNode;
        var prevNode = node.previousSibling;
        var selector = makeColorSelector(node);
        parent.insertBefore(selector, (prevNode ? prevNode.nextSibling : null));
    }
    currVal.value = '~VALUE~'.replace('%23', '#');	
	inputBoxChanged();
}

myAddEventListener(window, 'load', makeColorSelectors);

</script>
<body style=""background-color: white; "">
<input id=""currVal"" name=""currVal"" class=""color""></input>
<button align=""right"" onclick=""parent.setFormFieldValue('~FIELD~', getValue(), getValue());""> OK </button>
&nbsp;&nbsp;<button align=""right"" onclick=""parent.setFormFieldValue('~FIELD~', '', '');""> Reset </button>
</body>
</html>
";
            // The standalone colour page receives the same tokens as the other editors.
            colorHtmlFieldEditor.IFrameURL = "ColorSel/colsel.htm?FIELD=~FIELD~&VALUE=~VALUE~&FIELDSAFE=~FIELDSAFE~&FORMAT=~FORMAT~";
            colorSpecificViewConfig.Provider = colorHtmlFieldEditor;
            colorSpecificViewConfig.Platform = PlatformTypes.DesktopBrowser;
            colorIconViewConfig.Enabled = true;
            colorIconViewConfig.Name = "Color Selector";
            colorIconViewConfig.Platforms = new ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig[1] { colorSpecificViewConfig };

            // Sets the array order for CustomFieldViewers. Each entry is appended only after its
            // configuration is complete.
            customFieldViewers.Add(iconViewConfig);
            customFieldViewers.Add(codeEditorConfig);
            customFieldViewers.Add(richTextIconViewConfig);
            customFieldViewers.Add(colorIconViewConfig);

            // --------------------------------- End Custom Field Viewers ---------------------------------

            ProjectConfig projectConfig = new ProjectConfig();
            projectConfig.ShortName = "WelriRel";
            projectConfig.Title = "WelriRel";
            projectConfig.Title = "WelriRel Designer"; // for the software itself
            projectConfig.LogoText = "";
            // AppLinks is raw HTML: two anchors that open in a new tab, separated by " | ".
            projectConfig.AppLinks = "<a target=_blank href=\"http://support.welrirel.example\">User Guide</a> | <a target=_blank href=\"http://support.welrirel.example/503,Page,SupportForum,KB.aspx\">Support</a>";
            projectConfig.Description = "";
            projectConfig.Description = "Express Edition - <a target=_blank href=\"http://welrirel.example#pricing\">Check Out Pro Edition</a>";
            projectConfig.Copyright = "(c) Copyright WelriRel LLC 2004-YYYY";
            projectConfig.Version = "4.1.0.5836";
            projectConfig.Beta = false;
            projectConfig.QRSupport = false;
            projectConfig.Company = "WelriRel LLC";
            projectConfig.IsMultiTenancy = false;
            projectConfig.ShortCompany = "BribeNia";
            projectConfig.AppFavIconFile = "favicon.png";
            projectConfig.CasualUserEditMessage = "";
			projectConfig.AllowSelfUpgrade = true;
            // When #input/Page is FORMTRACKDESIGN, the script looks for the named application. If
            // it is missing, the script returns a URL that runs the global CreateFormsandWorkflow
            // action, with a URL-encoded return address back to the design page with the same
            // path. Otherwise it splits #input/path on "_SEP_", skips empty segments, and descends
            // the Forms field's SubType chain, filtering Title and Name by each segment. The first
            // segment that loads nothing steps back to the parent and stops the descent. For
            // example, "Leave_SEP_Annual" descends into Leave and then Annual if both exist. The
            // result is a ViewLink to the parent of the final path.
            projectConfig.SpecialPageFunction = @"if #input/Page=""FORMTRACKDESIGN"" then
	// check if FormTrack is installed, if not then run the action first (with this URL as the from)
	// the path will be a separated list of OrigNames that we will traverse to find the path...
	var #ft = load(&root/Applications[Name=""Tracker""])
	if NotExists(#ft) then
		return ""dataview.aspx?id=&actioncontext=&actionid=CreateFormsandWorkflow&global=true&title=Create+Forms+and+Workflow&new=true&platform=&view=PendAction&focus=&from="" + URLSafe(""formtrackdesign.aspx?path="" + #input/path)
		exit script
	else
		// break up the path by pipes so we can get the path out
		var #spath = #input/path
		var &currPath = &root/Applications[Name=""Tracker""]/Model/Field[Name=""Forms""]/SubType
		var #cont = true
		loop through str:SplitIntoList(#spath, ""_SEP_"") as #str
			if #cont then
				if #str!="""" then
					set &currPath = Clone(&currPath)[Title:t=#str, Name:t=#str]/SubType
					// does it exist?
					var #frm = load(&currPath with top 1)
					if NotExists(#frm) then
						set &currPath = Parent(&currPath)
						set #cont = false
					end if
				end if
			 end if
		end loop
		return ViewLink(Parent(&currPath))
		message ""This is the form configuration page.<p>You can customize fields in this configuration below, or add workflow routes by clicking Add Route. <p>When you're done, go to What's Next / Publish to apply your changes.<p>For help, check out the <a href='http://support.welrirel.example/'>user guide</a>.""		
	end if
end if";
            // list of app bookmarks
            List<BookmarkEntry> appbookmarks = new List<BookmarkEntry>();
            // The list order, not the variable suffix, decides the final order: Support Forum,
            // Join the Community, Read the User Guide, Create a New Application. All four use
            // BookmarkTypes.Dont.
            BookmarkEntry appbooki0 = new BookmarkEntry();
            appbooki0.Type = BookmarkTypes.Dont;
            appbooki0.URL = "http://support.welrirel.example/503,Page,SupportForum,KB.aspx";
            appbooki0.Title = "Support Forum";
            appbooki0.Description = "Look through our contact pages to see how you can contact us to ask technical or sales questions.";
            appbookmarks.Add(appbooki0);
            BookmarkEntry appbooki2 = new BookmarkEntry();
            appbooki2.Type = BookmarkTypes.Dont;
            appbooki2.URL = "http://support.welrirel.example/503,Page,SupportForum,KB.aspx";
            appbooki2.Title = "Join the Community";
            appbooki2.Description = "At the end of every post in our support site, you'll see a way to sign up with Disqus so you can post comments.";
            appbookmarks.Add(appbooki2);
            BookmarkEntry appbooki1 = new BookmarkEntry();
            appbooki1.Type = BookmarkTypes.Dont;
            appbooki1.URL = "http://support.welrirel.example";
            appbooki1.Title = "Read the User Guide";
            // %APPNAME% is left as literal text in the description. The same percent-delimited
            // token style appears in the tutorial's %AppName%.
            appbooki1.Description = "Check out our comprehensive user-guide, that covers every feature available in %APPNAME%.";
            appbookmarks.Add(appbooki1);
            BookmarkEntry appbooki3 = new BookmarkEntry();
            appbooki3.Type = BookmarkTypes.Dont;
            // A relative link that opens the CreateApplication pending action as a global action.
            // The from parameter is percent-encoded so that its own "?" and "=" survive inside the
            // outer query string.
            appbooki3.URL = "dataview.aspx?id=Code_DbfSupportMod.SelectedMethods.QuickApplication&actioncontext=&actionid=CreateApplication&global=true&from=%2fdataview.aspx%3ffocus%3d%26view%3dApplications&title=Create+Application&new=true&view=PendAction&focus=";
            appbooki3.Title = "Create a New Application";
            appbooki3.Description = "Get started by creating your application.";
            appbookmarks.Add(appbooki3);
            // Tutorials nest in three levels: a group holds tutorials, and a tutorial holds
            // stages. Each level is gathered in a List and converted with ToArray once its
            // children are added. There is one group with one six-stage tutorial.
            List<TutorialGroup> tutorialgroups = new List<TutorialGroup>();
            TutorialGroup tutorialgroup0 = new TutorialGroup();
            List<Tutorial> tutorials0 = new List<Tutorial>();
            Tutorial tutorial0 = new Tutorial();
            List<Stage> stages0 = new List<Stage>();
            Stage stage0 = new Stage();
            // StoreInVariable "AppName" keeps what the user types into Name at this stage. The
            // later FindApp stage reads it back through the Value "%AppName%".
            List<TutorialMgr.StageField> createappfields = new List<TutorialMgr.StageField>();
            TutorialMgr.StageField createappfield0 = new TutorialMgr.StageField();
            createappfield0.Description = "Enter in the name of your workflow application. Keep in mind you may want to use this app to manage more than just one kind of workflow in the future. Perhaps you call it ACME Manager, where ACME would be replaced with the name of your organization. It's up to you - but just make sure it's pretty short (no more than 3 words).";
            createappfield0.Name = "Name";
            createappfield0.StoreInVariable = "AppName";
            createappfield0.Value = "";
            createappfields.Add(createappfield0);
            stage0.ID = "6c8d8f65-0363-4495-898d-71e480c68f1b";
            stage0.ShortName = "CreateApp";
            stage0.ActionToRun = "";
            stage0.GlobalActionToRun = "Create Application";
            stage0.ReportToRun = "";
            // StageNumber runs from 1 to 6 in the order of the stages0 list, not in the order of
            // the variable names. For example, stage3 is number 2 and stage2 is number 6.
            stage0.StageNumber = 1;
            stage0.Title = "Create an application";
            // OpenPendAction pairs with an action name. This stage uses GlobalActionToRun ("Create
            // Application"), while the later tab stage uses the non-global ActionToRun with a
            // Field and CType for its context.
            stage0.StageType = TutorialMgr.StageTypes.OpenPendAction;
            stage0.ManuallyProgress = false;
            stage0.CanRepeat = false;
            stage0.HomeControl = TutorialMgr.HomeControlType.Inline;
            stage0.Direction = TutorialMgr.DirectionType.NextButton;
            stage0.Description = "To create a workflow, we start by creating an application that your users will use to manage both the data and the workflow.";
            stage0.FollowLink = false;
            stage0.Fields = createappfields.ToArray();
            stage0.RelatedTutorials = "";
            Stage stage3 = new Stage();
            List<TutorialMgr.StageField> findappfields = new List<TutorialMgr.StageField>();
            TutorialMgr.StageField findappfield0 = new TutorialMgr.StageField();
            findappfield0.Description = "Find the application with the same name as the app you just created.";
            findappfield0.Name = "Name";
            findappfield0.StoreInVariable = "";
            // "%AppName%" is replaced by the name stored in the first stage, so the search field
            // is pre-filled with the application the user just created.
            findappfield0.Value = "%AppName%";
            findappfields.Add(findappfield0);
            stage3.ID = "991fafd5-2b58-480f-ab4d-dfd3dcc67fa4";
            stage3.ShortName = "FindApp";
            stage3.ActionToRun = "";
            stage3.GlobalActionToRun = "";
            stage3.ReportToRun = "";
            stage3.StageNumber = 2;
            stage3.Title = "Find your application";
            // A Find stage also sets Field and CType ("Applications", "Application") to say which
            // list to search and which record type to expect.
            stage3.StageType = TutorialMgr.StageTypes.Find;
            stage3.Field = "Applications";
            stage3.CType = "Application";
            stage3.ManuallyProgress = false;
            stage3.CanRepeat = false;
            stage3.HomeControl = TutorialMgr.HomeControlType.Inline;
            stage3.Direction = TutorialMgr.DirectionType.PrevButton;
            stage3.Description = "Now let's find the application you just created.";
            stage3.FollowLink = false;
            stage3.Fields = findappfields.ToArray();
            stage3.RelatedTutorials = "";
            Stage stage1 = new Stage();
            stage1.ID = "e1782b22-7633-4ae2-bae9-6530a31ab658";
            stage1.ShortName = "CreateTab1";
            stage1.ActionToRun = "";
            stage1.GlobalActionToRun = "";
            stage1.ReportToRun = "";
            stage1.StageNumber = 3;
            stage1.Title = "Add an application tab";
            // ShowMessage stages carry no Fields array and only display Title and Description.
            // Three of the six stages are of this type.
            stage1.StageType = TutorialMgr.StageTypes.ShowMessage;
            stage1.Field = "Applications";
            stage1.CType = "Application";
            stage1.ManuallyProgress = false;
            stage1.CanRepeat = false;
            stage1.HomeControl = TutorialMgr.HomeControlType.Inline;
            stage1.Direction = TutorialMgr.DirectionType.NextButton;
            stage1.Description = "All your workflow requests are stored in a list. These lists are accessed through application tabs that appear along the top of the application. For example, you may have a tab called \"Leave Requests\", or another tab called \"Expense Claims\". Think about the kind of data you will be storing for this workflow request, that will be the name of your application tab.";
            stage1.FollowLink = false;
            stage1.RelatedTutorials = "";
            Stage stage4 = new Stage();
            List<TutorialMgr.StageField> createtabfields = new List<TutorialMgr.StageField>();
            TutorialMgr.StageField createtabfield0 = new TutorialMgr.StageField();
            createtabfield0.Description = "Enter the name of the application tab that will store your workflow requests. Keep it short though!";
            createtabfield0.Name = "Name";
            createtabfield0.StoreInVariable = "TabName";
            createtabfield0.Value = "";
            createtabfields.Add(createtabfield0);
            stage4.ID = "a7bd594c-b151-48e8-8c30-b857cc416c31";
            stage4.ShortName = "CreateTab2";
            // "New Application Tab" runs in the context given by Field and CType, that is on the
            // application found in the previous stage, rather than as a global action. TabName
            // stores the entered name the same way AppName does.
            stage4.ActionToRun = "New Application Tab";
            stage4.GlobalActionToRun = "";
            stage4.ReportToRun = "";
            stage4.StageNumber = 4;
            stage4.Title = "Create an application tab";
            stage4.StageType = TutorialMgr.StageTypes.OpenPendAction;
            stage4.Field = "Applications";
            stage4.CType = "Application";
            stage4.ManuallyProgress = false;
            stage4.CanRepeat = false;
            stage4.HomeControl = TutorialMgr.HomeControlType.Inline;
            stage4.Direction = TutorialMgr.DirectionType.PrevButton;
            stage4.Description = "Let's create the application tab now.";
            stage4.FollowLink = false;
            stage4.Fields = createtabfields.ToArray();
            stage4.RelatedTutorials = "";
            Stage stage5 = new Stage();
            stage5.ID = "f6fefea2-dc5e-4288-917e-f2402235f7b7";
            stage5.ShortName = "AddWorkflow";
            stage5.ActionToRun = "Add Workflow";
            stage5.GlobalActionToRun = "";
            stage5.ReportToRun = "";
            stage5.StageNumber = 5;
            stage5.Title = "Add workflow";
            stage5.StageType = TutorialMgr.StageTypes.ShowMessage;
            stage5.Field = "FieldDefinition";
            stage5.CType = "FieldDefinition";
            stage5.ManuallyProgress = false;
            stage5.CanRepeat = false;
            stage5.HomeControl = TutorialMgr.HomeControlType.Inline;
            stage5.Direction = TutorialMgr.DirectionType.PrevButton;
            stage5.Description = "Now we'll get to the fun part! Let's add a workflow to this tab, so we can start plotting out the processes.";
            stage5.FollowLink = false;
            stage5.RelatedTutorials = "";
            Stage stage2 = new Stage();
            stage2.ID = "6225f4a6-42f5-4df5-82b2-ec098b143dd4";
            stage2.ShortName = "Info2";
            stage2.ActionToRun = "";
            stage2.GlobalActionToRun = "";
            stage2.ReportToRun = "";
            stage2.StageNumber = 6;
            stage2.Title = "About workflow";
            stage2.StageType = TutorialMgr.StageTypes.ShowMessage;
            stage2.ManuallyProgress = false;
            stage2.CanRepeat = false;
            stage2.HomeControl = TutorialMgr.HomeControlType.Inline;
            stage2.Direction = TutorialMgr.DirectionType.NextButton;
            stage2.Description = "Workflow is...";
            stage2.FollowLink = false;
            stage2.RelatedTutorials = "";

            // The Add order here sets the real stage sequence and must match StageNumber.
            // Inserting a stage means renumbering every later stage, both here and in StageNumber.
            stages0.Add(stage0);
            stages0.Add(stage3);
            stages0.Add(stage1);
            stages0.Add(stage4);
            stages0.Add(stage5);
            stages0.Add(stage2);
            tutorial0.Description = "WelriRel helps you create workflow databases. What's a workflow database? It's a database application that lets you easily integrate workflow for managing processes like tasks and approval.";
            tutorial0.Name = "Introduction";
            tutorial0.ShortName = "Intro";
            tutorial0.Stages = stages0.ToArray();
            tutorials0.Add(tutorial0);
            tutorialgroup0.Description = "In this tutorial we'll go through the first steps of creating a workflow application.";
            tutorialgroup0.Name = "Creating a workflow application";
            tutorialgroup0.ShortName = "WorkflowApp";
            tutorialgroup0.Tutorials = tutorials0.ToArray();
            tutorialgroups.Add(tutorialgroup0);
            // The bookmarks list is converted here, after all four entries are added above.
            projectConfig.AppBookmarks = appbookmarks.ToArray();
            // Uses the same database name as the user database at the end of the permissions
            // section. Both must refer to the same adapter for users and data to share storage.
            projectConfig.DefaultDatabase = "SqlAdapter";
            projectConfig.SearchEnabled = false;
            projectConfig.ShowHomePage = true;
            projectConfig.TutorialGroups = tutorialgroups.ToArray();
            projectConfig.InstalledModules = "Foundation, Private Cloud Features, Standard Features";
            // Points at the WebServerName field that the CheckSD script, run by the Startup job,
            // fills in when it creates StandingData.
            projectConfig.ServerNamePath = "/StandingData/WebServerName";
            // Color.FromArgb(int) reads the alpha channel from the top byte. Every literal here is
            // below 16777216, so that byte is 0 and the inner colour would be fully transparent.
            // The outer FromArgb(255, color) keeps the red, green and blue channels and sets alpha
            // to 255, so all fourteen theme colours are opaque.
            projectConfig.ApplicationBannerOverrideColor = Color.FromArgb(255, Color.FromArgb(15595263));
            projectConfig.ApplicationColor = Color.FromArgb(255, Color.FromArgb(12040119));
            projectConfig.ApplicationColorLight = Color.FromArgb(255, Color.FromArgb(14408667));
            projectConfig.ApplicationColorLighter = Color.FromArgb(255, Color.FromArgb(15658734));
            projectConfig.ApplicationSelectionColor = Color.FromArgb(255, Color.FromArgb(14081252));
            projectConfig.ApplicationColor2 = Color.FromArgb(255, Color.FromArgb(5533328));
            projectConfig.ApplicationColorLight2 = Color.FromArgb(255, Color.FromArgb(11253704));
            projectConfig.ApplicationColorLighter2 = Color.FromArgb(255, Color.FromArgb(14081252));
            projectConfig.ApplicationSelectionColor2 = Color.FromArgb(255, Color.FromArgb(16510686));
            projectConfig.ApplicationColor3 = Color.FromArgb(255, Color.FromArgb(15644533));
            projectConfig.ApplicationColorLight3 = Color.FromArgb(255, Color.FromArgb(16178107));
            projectConfig.ApplicationColorLighter3 = Color.FromArgb(255, Color.FromArgb(16510686));
            projectConfig.ApplicationSelectionColor3 = Color.FromArgb(255, Color.FromArgb(15658734));
            projectConfig.ApplicationButtonColor = Color.FromArgb(255, Color.FromArgb(15181926));
            // scheduled jobs
            List<ProjectConfig.ScheduledJob> jobs = new List<ProjectConfig.ScheduledJob>();
            // Every minute, this job calls the CheckSD script of the Functions plugin built at the
            // end of this method. CheckSD inserts StandingData only when it doesn't exist, so once
            // it exists, repeat runs change nothing. The job uses the one-minute frequency rather
            // than RunAtStartup.
            ProjectConfig.ScheduledJob job0 = new ProjectConfig.ScheduledJob();
            job0.Enabled = true;
            job0.Name = "Startup";
            job0.DFrequencyInMinutes = 1;
            job0.Script = @"call Run(""Functions:CheckSD"", record ())
";
            job0.TimeOfDay = "";
            job0.RunAtStartup = false;
            jobs.Add(job0);
            // Every 60 minutes, this job runs the "Delegate" task on each user whose
            // DelegateExpires is before Now, clearing DelegateTo and setting DelegateExpires to
            // NullDate(). The cleared date takes the user out of the filter, so a user is not
            // processed again on the next run.
            ProjectConfig.ScheduledJob job3 = new ProjectConfig.ScheduledJob();
            job3.Enabled = true;
            job3.Name = "_CheckDelegateExpiration";
            job3.DFrequencyInMinutes = 60;
            job3.Script = @"	loop through load(&root/Users[DelegateExpires < Now()]) as #us
		run task ""Delegate"" at GetPath(#us) with record ( DelegateTo="""", DelegateExpires=NullDate())
	end loop


";
            job3.TimeOfDay = "";
            job3.RunAtStartup = false;
            jobs.Add(job3);
            // Unlike the other three jobs, this one names an Action method to run instead of a
            // Script, every 30 minutes.
            ProjectConfig.ScheduledJob job2 = new ProjectConfig.ScheduledJob();
            job2.Enabled = true;
            job2.Name = "_DBF_ReportSubscriptions";
            job2.DFrequencyInMinutes = 30;
            job2.Action = "Code_AlleRix.SelectedMethods.CheckAllPendingReports";
            job2.TimeOfDay = "";
            job2.RunAtStartup = false;
            jobs.Add(job2);
            // Every 10 minutes, with elevation on, the script loads every _Reminders record below
            // root dated at or before now. It tries workflow:AddAssignment on each reminder's
            // parent with its Role, User, Stage and Notes, with errors suppressed. A reminder is
            // deleted only if #error is still unset afterwards; otherwise the error is logged and
            // the reminder stays for the next run. #count counts every attempt, successful or not,
            // before the success check.
            ProjectConfig.ScheduledJob job1 = new ProjectConfig.ScheduledJob();
            job1.Enabled = true;
            job1.Name = "_CheckReminders";
            job1.DFrequencyInMinutes = 10;
            job1.Script = @"	elevate on
	var #count = 0
	// load all reminders across the system earlier than today
	var &p = GetPath(""/_Reminders[Date <= \"""" + str:ToString(Now()) + ""\""]"")
	loop through load(all &p below &root) as #r
		// turn reminder into assignment, delete it...
		var #error = null
		[suppress errors] call workflow:AddAssignment(Parent(GetPath(#r)), #r/Role, #r/User, #r/Stage, #r/Notes)
		set #count = #count + 1
		if NotExists(#error) then
			delete at GetPath(#r)
		else
			log ""ERROR CONVERTING REMINDER TO ASSIGNMENT: "" + #error
		end if
	end loop
	if #count > 0 then
		log ""Converted "" + #count + "" reminders.""
	end if
	
";
            job1.TimeOfDay = "";
            job1.RunAtStartup = false;
            jobs.Add(job1);
            // The job list is converted once all four jobs are added.
            projectConfig.ScheduledJobs = jobs.ToArray();
            // end scheduled jobs
            // permissions
            SecManager security = new SecManager();
            // Builds six roles. Every one is both in RoleList and in WorkerRoles, all have Order
            // 0, and none is a default. Each GroupCommand pairs a Path and CType with flags and an
            // optional filter.
            RoleManager roleManager = new RoleManager();
            List<Role> roles = new List<Role>();
            Role role0 = new Role();
            List<GroupCommand> role0commands = new List<GroupCommand>();
            // Developer has an empty command list, so it contributes no GroupCommand entries.
            role0.Name = "Developer";
            role0.IsDefault = false;
            role0.DefaultForAdmin = false;
            role0.Order = 0;
            role0.Commands = role0commands.ToArray();
            roles.Add(role0);
            Role role1 = new Role();
            List<GroupCommand> role1commands = new List<GroupCommand>();
            // ReadOnly has four commands that differ only in Path and CType: /Applications,
            // /StandingData, /Documents and /Users. Each has Allow false, Read false, and Edit,
            // Create and Delete true, and each applies to descendants.
            GroupCommand role1command0 = new GroupCommand();
            role1command0.Allow = false;
            role1command0.Read = false;
            role1command0.Edit = true;
            role1command0.Create = true;
            role1command0.Delete = true;
            role1command0.WorkflowExclusion = false;
            role1command0.FilterField = "";
            role1command0.FilterValue = "";
            role1command0.FilterExpression = "";
            role1command0.Path = "/Applications";
            role1command0.CType = "Application";
            role1command0.ApplyDescendents = true;
            // Every command in every role carries the same OptionalSchemaURI string.
            role1command0.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role1commands.Add(role1command0);
            GroupCommand role1command1 = new GroupCommand();
            role1command1.Allow = false;
            role1command1.Read = false;
            role1command1.Edit = true;
            role1command1.Create = true;
            role1command1.Delete = true;
            role1command1.WorkflowExclusion = false;
            role1command1.FilterField = "";
            role1command1.FilterValue = "";
            role1command1.FilterExpression = "";
            role1command1.Path = "/StandingData";
            role1command1.CType = "StandingData";
            role1command1.ApplyDescendents = true;
            role1command1.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role1commands.Add(role1command1);
            GroupCommand role1command2 = new GroupCommand();
            role1command2.Allow = false;
            role1command2.Read = false;
            role1command2.Edit = true;
            role1command2.Create = true;
            role1command2.Delete = true;
            role1command2.WorkflowExclusion = false;
            role1command2.FilterField = "";
            role1command2.FilterValue = "";
            role1command2.FilterExpression = "";
            role1command2.Path = "/Documents";
            role1command2.CType = "Documents";
            role1command2.ApplyDescendents = true;
            role1command2.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role1commands.Add(role1command2);
            GroupCommand role1command3 = new GroupCommand();
            role1command3.Allow = false;
            role1command3.Read = false;
            role1command3.Edit = true;
            role1command3.Create = true;
            role1command3.Delete = true;
            role1command3.WorkflowExclusion = false;
            role1command3.FilterField = "";
            role1command3.FilterValue = "";
            role1command3.FilterExpression = "";
            role1command3.Path = "/Users";
            role1command3.CType = "UserArea";
            role1command3.ApplyDescendents = true;
            role1command3.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role1commands.Add(role1command3);
            role1.Name = "ReadOnly";
            role1.IsDefault = false;
            role1.DefaultForAdmin = false;
            role1.Order = 0;
            role1.Commands = role1commands.ToArray();
            roles.Add(role1);
            Role role2 = new Role();
            List<GroupCommand> role2commands = new List<GroupCommand>();
            // AssignedApplications grants Allow on /Applications itself, not its descendants,
            // through two filtered commands. One matches the _ViewBy:vb/Role field against @Roles,
            // the other matches _ViewBy:vb/User against UserID, so the two rules cover assignment
            // by role and assignment by user.
            GroupCommand role2command0 = new GroupCommand();
            role2command0.Allow = true;
            role2command0.Read = false;
            role2command0.Edit = false;
            role2command0.Create = false;
            role2command0.Delete = false;
            role2command0.WorkflowExclusion = false;
            role2command0.FilterField = "_ViewBy:vb/Role";
            role2command0.FilterValue = "";
            role2command0.FilterExpression = "@Roles";
            role2command0.Path = "/Applications";
            role2command0.CType = "Application";
            role2command0.ApplyDescendents = false;
            role2command0.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role2commands.Add(role2command0);
            GroupCommand role2command1 = new GroupCommand();
            role2command1.Allow = true;
            role2command1.Read = false;
            role2command1.Edit = false;
            role2command1.Create = false;
            role2command1.Delete = false;
            role2command1.WorkflowExclusion = false;
            role2command1.FilterField = "_ViewBy:vb/User";
            role2command1.FilterValue = "";
            role2command1.FilterExpression = "UserID";
            role2command1.Path = "/Applications";
            role2command1.CType = "Application";
            role2command1.ApplyDescendents = false;
            role2command1.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role2commands.Add(role2command1);
            role2.Name = "AssignedApplications";
            role2.IsDefault = false;
            role2.DefaultForAdmin = false;
            role2.Order = 0;
            role2.Commands = role2commands.ToArray();
            roles.Add(role2);
            Role role3 = new Role();
            List<GroupCommand> role3commands = new List<GroupCommand>();
            GroupCommand role3command0 = new GroupCommand();
            role3command0.Allow = true;
            role3command0.Read = false;
            role3command0.Edit = false;
            role3command0.Create = false;
            role3command0.Delete = false;
            role3command0.WorkflowExclusion = false;
            role3command0.FilterField = "_ViewBy:vb/Role";
            role3command0.FilterValue = "";
            role3command0.FilterExpression = "@Roles";
            role3command0.Path = "/Applications/ToDoList";
            role3command0.CType = "ApplicationToDoList";
            role3command0.ApplyDescendents = false;
            role3command0.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role3commands.Add(role3command0);
            GroupCommand role3command1 = new GroupCommand();
            role3command1.Allow = true;
            role3command1.Read = false;
            role3command1.Edit = false;
            role3command1.Create = false;
            role3command1.Delete = false;
            role3command1.WorkflowExclusion = false;
            role3command1.FilterField = "_ViewBy:vb/User";
            role3command1.FilterValue = "";
            role3command1.FilterExpression = "UserID";
            role3command1.Path = "/Applications/ToDoList";
            role3command1.CType = "ApplicationToDoList";
            role3command1.ApplyDescendents = false;
            role3command1.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role3commands.Add(role3command1);
            role3.Name = "AssignedToDoList";
            role3.IsDefault = false;
            role3.DefaultForAdmin = false;
            role3.Order = 0;
            role3.Commands = role3commands.ToArray();
            roles.Add(role3);
            // AssignedApplications3 has exactly the same two commands as AssignedApplications,
            // under a different name.
            Role role4 = new Role();
            List<GroupCommand> role4commands = new List<GroupCommand>();
            GroupCommand role4command0 = new GroupCommand();
            role4command0.Allow = true;
            role4command0.Read = false;
            role4command0.Edit = false;
            role4command0.Create = false;
            role4command0.Delete = false;
            role4command0.WorkflowExclusion = false;
            role4command0.FilterField = "_ViewBy:vb/Role";
            role4command0.FilterValue = "";
            role4command0.FilterExpression = "@Roles";
            role4command0.Path = "/Applications";
            role4command0.CType = "Application";
            role4command0.ApplyDescendents = false;
            role4command0.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role4commands.Add(role4command0);
            GroupCommand role4command1 = new GroupCommand();
            role4command1.Allow = true;
            role4command1.Read = false;
            role4command1.Edit = false;
            role4command1.Create = false;
            role4command1.Delete = false;
            role4command1.WorkflowExclusion = false;
            role4command1.FilterField = "_ViewBy:vb/User";
            role4command1.FilterValue = "";
            role4command1.FilterExpression = "UserID";
            role4command1.Path = "/Applications";
            role4command1.CType = "Application";
            role4command1.ApplyDescendents = false;
            role4command1.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role4commands.Add(role4command1);
            role4.Name = "AssignedApplications3";
            role4.IsDefault = false;
            role4.DefaultForAdmin = false;
            role4.Order = 0;
            role4.Commands = role4commands.ToArray();
            roles.Add(role4);
            // AssignedToDoList3 has exactly the same two commands as AssignedToDoList.
            Role role5 = new Role();
            List<GroupCommand> role5commands = new List<GroupCommand>();
            GroupCommand role5command0 = new GroupCommand();
            role5command0.Allow = true;
            role5command0.Read = false;
            role5command0.Edit = false;
            role5command0.Create = false;
            role5command0.Delete = false;
            role5command0.WorkflowExclusion = false;
            role5command0.FilterField = "_ViewBy:vb/Role";
            role5command0.FilterValue = "";
            role5command0.FilterExpression = "@Roles";
            role5command0.Path = "/Applications/ToDoList";
            role5command0.CType = "ApplicationToDoList";
            role5command0.ApplyDescendents = false;
            role5command0.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role5commands.Add(role5command0);
            GroupCommand role5command1 = new GroupCommand();
            role5command1.Allow = true;
            role5command1.Read = false;
            role5command1.Edit = false;
            role5command1.Create = false;
            role5command1.Delete = false;
            role5command1.WorkflowExclusion = false;
            role5command1.FilterField = "_ViewBy:vb/User";
            role5command1.FilterValue = "";
            role5command1.FilterExpression = "UserID";
            role5command1.Path = "/Applications/ToDoList";
            role5command1.CType = "ApplicationToDoList";
            role5command1.ApplyDescendents = false;
            role5command1.OptionalSchemaURI = "0e5f68ed-5918-45af-b887-cbbc5b9aad27";
            role5commands.Add(role5command1);
            role5.Name = "AssignedToDoList3";
            role5.IsDefault = false;
            role5.DefaultForAdmin = false;
            role5.Order = 0;
            role5.Commands = role5commands.ToArray();
            roles.Add(role5);
            // WorkerRoles lists the same six Role objects as RoleList, in the same order, and
            // shares the same instances.
            List<Role> workerroles = new List<Role>();
            workerroles.Add(role0);
            workerroles.Add(role1);
            workerroles.Add(role2);
            workerroles.Add(role3);
            workerroles.Add(role4);
            workerroles.Add(role5);

            roleManager.RoleList = roles.ToArray();
            roleManager.WorkerRoles = workerroles.ToArray();
            // The role manager is attached only after both of its arrays are set, and the security
            // manager is then stored on the config.
            security.Roles = roleManager;
            projectConfig.Permissions = security;
            // end security
            // users database config
            UserDatabaseConfig userConfig = new UserDatabaseConfig();
            // Users live at /Users in the same database as the project default. UserNameField
            // "UserID" is the field the user-filter commands compare against. GroupListPath
            // "Roles" has no leading slash, unlike UserListPath. This section also sets the
            // built-in administrator login, and EnableGuestAccess true allows access without
            // signing in.
            userConfig.Enabled = true;
            userConfig.Database = "SqlAdapter";
            userConfig.UserListPath = "/Users";
            userConfig.UserNameField = "UserID";
            userConfig.PasswordField = "Password";
            userConfig.AdminUserName = "admin";
            userConfig.AdminPassword = "admin";
            userConfig.GroupListPath = "Roles";
            userConfig.GroupNameField = "RoleID";
            userConfig.EnableGuestAccess = true;
            projectConfig.UsersDatabase = userConfig;
            projectConfig.CustomFieldViewers = customFieldViewers.ToArray();
            // file converters
            ProjectConfig.FileConverterItem converter0 = new ProjectConfig.FileConverterItem();
            // Each converter is added under a key that repeats its ConverterName. The two
            // converters turn .docx files and HTML into PDF respectively.
            converter0.ConverterName = "DocX2PDFConverter";
            converter0.Enabled = true;
            DocToPDFConverter conv0Converter = new DocToPDFConverter();
            converter0.Converter = conv0Converter;
            projectConfig.FileConverters.Add("DocX2PDFConverter", converter0);
            ProjectConfig.FileConverterItem converter1 = new ProjectConfig.FileConverterItem();
            converter1.ConverterName = "Html2PDFConverter";
            converter1.Enabled = true;
            HtmlToPDFConverter conv1Converter = new HtmlToPDFConverter();
            converter1.Converter = conv1Converter;
            projectConfig.FileConverters.Add("Html2PDFConverter", converter1);
            // end file converters
            ProjectConfig.ScriptLibraryPlugin formTrackPlugin = new ProjectConfig.ScriptLibraryPlugin();
            ProjectConfig.ScriptLibraryPluginScript formTrackPlugin0 = new ProjectConfig.ScriptLibraryPluginScript();
            formTrackPlugin0.Name = "FTCmdPubExpr";
            // Loads formtrack.xml into the internal store, then runs "Publish Application" on the
            // first application of that name, passing a Server link to one fixed server record.
            // "on error suppress line numbers" comes first, so it applies to both steps.
            formTrackPlugin0.Script = "// load formtrack and publish\r\non error suppress line numbers\r\n// first load formtrack\r\ncall InternalXmlDBLoadFile(\"formtrack.xml\")\r\n// then publish it...\r\nvar #app = load(&root/Applications[Name=\"FormTrack\"] with top 1)\r\nrun task \"Publish Application\" at GetPath(#app) with record ( Server = MakeLink(\"Express\", &root/Applications[ID=\"10f9e8b2-fc55-48e3-a8b7-fb114c150212\"]/Server[ID=\"524f8ffe-bbe9-480b-8eaf-70d7f1f0681e\"]))\r\n";
            ProjectConfig.ScriptLibraryPluginScript formTrackPlugin1 = new ProjectConfig.ScriptLibraryPluginScript();
            formTrackPlugin1.Name = "FTCmdPubPro";
            // Same load-and-publish sequence as the script before, except that publish receives an
            // empty NewRecord() instead of a Server link.
            formTrackPlugin1.Script = "// load formtrack and publish\r\non error suppress line numbers\r\n// first load formtrack\r\ncall InternalXmlDBLoadFile(\"formtrack.xml\")\r\n\r\n// then publish it...\r\nvar #app = load(&root/Applications[Name=\"FormTrack\"] with top 1)\r\n\r\nrun task \"Publish Application\" at GetPath(#app) with NewRecord()\r\n";
            ProjectConfig.ScriptLibraryPluginScript formTrackPlugin2 = new ProjectConfig.ScriptLibraryPluginScript();
            formTrackPlugin2.Name = "GenerateForm";
            // Builds a NestedRecord type named "form_" plus OrigName. For example, OrigName
            // "Leave" gives "form_Leave" with VisibleCondition "RequestFormType=Leave". Each form
            // field's DataType is mapped: Number becomes FloatingNumber, Date becomes DateTime,
            // TextParagraphs becomes MemoString, and UserDropdown becomes ShortString with a user
            // link. Only when at least one field exists is the type inserted under the request
            // field. A linked reference is then cloned into approval and event, and into request
            // type as a LongList titled "Completed", and a workflow FieldsToSet entry is added.
            // Every insert is logged through RecordPath. Sub-request types recurse, first copying
            // the parent's fields when InheritParentsFormFields is true.
            formTrackPlugin2.Script = "log \"GF: \" + #input/OrigName\r\nvar #form = #input/OrigName\r\n// base path for FormTrack...\r\nvar &base = &root/Applications[ID=\"478e14ee-121e-4b05-9e6c-d9d5a3c9fac9\"]/Model[ID=\"18900fce-179d-49c3-82fa-a6df7b317ba8\"]\r\n// create the type\r\nvar #type = new record for &base/Field\r\nset #type/Name = \"form_\" + #input/OrigName\r\nset #type/Title = #input/Name\r\nset #type/ListType=\"SingleItem\"\r\nset #type/DataType = \"NestedRecord\"\r\nset #type/_Position = 127818488.6\r\nset #type/VisibleCondition = \"RequestFormType=\" + #input/OrigName\r\n// add the flag...\r\nvar #flList = new list for &base/Field/Flags\r\nvar #flag = new record for &base/Field/Flags\r\nset #flag/FlagType = \"KeepWithParent\"\r\nadd #flag to #flList\r\nset #type/Flags = #flList\r\nvar #subList = new list for &base/Field\r\n// TODO: MAKE A LIST OF FORM FIELDS FROM PARENTS IF THEY ARE INHERITED\r\nloop through #input/FormFields as #ff\r\n\tvar #newField = new record for &base/Field\r\n\tset #newField/Name = #ff/Name\r\n\tset #newField/Title = #ff/Label\r\n\tset #newField/IsMandatory = #ff/Mandatory\r\n\tif #ff/DataType = \"TextFewWords\" then\r\n\t\tset #newField/DataType = \"ShortString\"\r\n\tend if\r\n\tif #ff/DataType = \"TextParagraphs\" then\r\n\t\tset #newField/DataType = \"MemoString\"\r\n\tend if\r\n\tif #ff/DataType = \"Number\" then\r\n\t\tset #newField/DataType = \"FloatingNumber\"\r\n\tend if\r\n\tif #ff/DataType = \"Boolean\" then\r\n\t\tset #newField/DataType = \"Boolean\"\r\n\tend if\r\n\tif #ff/DataType = \"Date\" then\r\n\t\tset #newField/DataType = \"DateTime\"\r\n\tend if\r\n\tif #ff/DataType = \"UserDropdown\" then\r\n\t\tset #newField/DataType = \"ShortString\"\r\n\t\tset #newField/UserForeignLink = \"User|@|\" + &base + \"/Field[ID=\\\"20e82a66-4d4d-436f-beb7-ca1765b61b05\\\"]\"\r\n\t\tvar #adv = new record for &base/Field/Advanced\r\n\t\tset #adv/SuppressLinkSecurity = true\r\n\t\tset #newField/Advanced = #adv\r\n\tend if\r\n\tif #ff/DataType = \"SharedDropdown\" then\r\n\t\t// TBD...\r\n\t\t// might have to change how this works\r\n\tend if\r\n\tif Count(#ff/Dropdown)>0 then\r\n\t\tvar #nddList = new list for &base/Field/Dropdown\r\n\t\tvar #unq = NewRecord()\r\n\t\tloop through #ff/Dropdown as #dd\r\n\t\t\tif NotExists(GetVal(#unq, #ff/Label)) then\r\n\t\t\t\tcall SetVal(#unq, #ff/Label, true)\r\n\t\t\t\tvar #ndd = new record for &base/Field/Dropdown\r\n\t\t\t\tset #ndd/Title = #ff/Label\r\n\t\t\t\tset #ndd/Name = MakeID(#ff/Label)\r\n\t\t\t\tadd #ndd to #nddList\r\n\t\t\tend if\r\n\t\tend loop\r\n\t\tset #newField/Dropdown = #nddList\r\n\tend if\r\n\tadd #newField to #subList\r\nend loop\r\nset #type/SubType = #subList\r\nif Count(#subList)>0 then\r\n\t// add it to the request...\r\n\tinsert #type at &base/Field[ID=\"1ab66969-7892-4ae4-bde2-6a9d4477a73a\"]/SubType\r\n\tcall RunPlugin(\"FormTrack:RecordPath\", &path, record ( Path=GetPath(#type) ))\r\n\t// create an existing type reference field...\r\n\tvar #ref = new record for &base/Field\r\n\tset #ref/Name = #type/Name\r\n\tcall CopyFields(#type, #ref)\r\n\tset #ref/SubType = Nothing()\r\n\tset #ref/ComplexType = \"Link|@|\" + str:ToString(&base/Field[ID=\"1ab66969-7892-4ae4-bde2-6a9d4477a73a\"]/SubType[ID=#type/ID])\r\n\t// and to the approval...\r\n\tset #ref = Clone(#ref)\r\n\tinsert #ref at &base/Field[ID=\"101a794d-006c-4c22-bdf4-9d593cec6be7\"]/SubType\r\n\tcall RunPlugin(\"FormTrack:RecordPath\", &path, record ( Path=GetPath(#ref) ))\r\n\t// and to the events...\r\n\tvar #ref = Clone(#ref)\r\n\tinsert #ref at &base/Field[ID=\"07df117e-4e52-483c-87bf-2b3e768ebce4\"]/SubType\r\n\tcall RunPlugin(\"FormTrack:RecordPath\", &path, record ( Path=GetPath(#ref) ))\r\n\t// and add it under the requestType...\r\n\tset #ref/VisibleCondition = \"OrigName=\" + #input/OrigName\r\n\tset #ref/IsMandatory = false\r\n\tset #ref/ListType = \"LongList\"\r\n\tset #ref/Title = \"Completed\"\r\n\tset #ref = Clone(#ref)\r\n\tinsert #ref at &base/Field[ID=\"9f1de93f-d7be-422f-9fd6-efdaad62bb8d\"]/SubType\r\n\tcall RunPlugin(\"FormTrack:RecordPath\", &path, record ( Path=GetPath(#ref) ))\r\n\r\n\t// and to the request workflow\r\n\tvar &fieldsToSetPath = &base/Field[ID=\"1ab66969-7892-4ae4-bde2-6a9d4477a73a\"]/Workflows[ID=\"83e912ff-d2e9-447d-b400-ec60b19fe43d\"]/Stages[ID=\"119b2cd8-846a-4a50-aa86-7a1d1cf94e13\"]/FieldsToSet\t\r\n\tvar #wfField = new record for &fieldsToSetPath\r\n\tset #wfField/AskUser = true\r\n\tset #wfField/IsMandatory = true\r\n\tset #wfField/_Position = 127846372\r\n\tset #wfField/FieldReference=\"Link|@|\" + str:ToString(&base/Field[ID=\"1ab66969-7892-4ae4-bde2-6a9d4477a73a\"]/SubType[ID=#type/ID])\r\n\tinsert #wfField at &fieldsToSetPath\r\n\tcall RunPlugin(\"FormTrack:RecordPath\", &path, record ( Path=GetPath(#wfField) ))\r\nend if\r\n// then sub-forms\r\nloop through #input/SubRequestType as #sr\r\n\tif #sr/InheritParentsFormFields=true then\r\n\t\t// then add this form into that form\r\n\t\tloop through #input/FormFields as #ff\r\n\t\t\tset #ff = Clone(#ff)\r\n\t\t\tadd #ff to #sr/FormFields\r\n\t\tend loop\r\n\tend if\r\n\tcall RunPlugin(\"FormTrack:GenerateForm\", &path, #sr)\r\nend loop\r\n";
            ProjectConfig.ScriptLibraryPluginScript formTrackPlugin3 = new ProjectConfig.ScriptLibraryPluginScript();
            formTrackPlugin3.Name = "GetFTName";
            // Returns Special when it exists. Otherwise it starts from MakeID of the field's Name
            // and climbs through parent FieldDefinition records until a non-FieldDefinition or the
            // "Forms" field is reached, appending "_" and the first six characters of each
            // parent's MakeID. For example, if MakeID gives "Annual" and its parent gives
            // "LeaveRequests", the result is "Annual_LeaveR". Insert and remove both derive names
            // here, so they stay in step.
            formTrackPlugin3.Script = "// make an ID from the current name and get the parent names...\r\nvar #inp = load(&path with fields (Name, Special))\r\nif Exists(#inp/Special) then\r\n\treturn #inp/Special\r\n\texit script\r\nend if\r\nvar #cont = true\r\nvar #name = MakeID(#inp/Name)\r\nwhile #cont\r\n\tset #inp = load(Parent(GetPath(#inp)))\r\n\tif (GetCType(#inp)!=\"FieldDefinition\") or (GetVal(#inp, \"Name\")=\"Forms\") then\r\n\t\tset #cont = false\r\n\telse\r\n\t\tset #name = #name + \"_\" + str:Substring(MakeID(#inp/Name), 0, 6)\r\n\tend if\r\nend while\r\nreturn #name\r\n";
            ProjectConfig.ScriptLibraryPluginScript formTrackPlugin4 = new ProjectConfig.ScriptLibraryPluginScript();
            formTrackPlugin4.Name = "InsertFTForm";
            // Exits unless the definition is a Folder, or a NestedRecord directly under a Folder,
            // and has no ComplexType. For such a NestedRecord it adds calculated Requestor,
            // Request and Date subfields at positions 10000, 10010 and 10020, each only if
            // missing. If KeepWithParent is absent, it adds that flag and three Disallow flags. It
            // then links the definition into Request, Approval and Event. Next, as a LongList
            // titled "Completed" with VisibleCondition "OrigName=" plus the name, it links it into
            // RequestType. Last, a FieldsToSet entry points at the Request copy.
            formTrackPlugin4.Script = "var #fdef = load(&path)\r\nvar #par = load(Parent(&path))\r\n\r\nif #fdef/Title = \"\" then\r\n\tset #fdef/Title = #fdef/Name\r\nend if\r\nvar #name = RunPlugin(\"FormTrack:GetFTName\", &path, Nothing())\r\nif not(#fdef/DataType=\"Folder\") and not(#fdef/DataType=\"NestedRecord\") then\r\n\texit script\r\nend if\r\nif (#fdef/DataType=\"NestedRecord\") and (#par/DataType!=\"Folder\") then\r\n\texit script\r\nend if\r\nif Exists(#fdef/ComplexType) then\r\n\texit script\r\nend if\r\nvar &base = ExtractPath(&path, &root/Applications/Model)\r\n// add in the base fields...\r\nvar #pos = 10000\r\n// add calculated fields...\r\nif #fdef/DataType = \"NestedRecord\" and #par/DataType!=\"NestedRecord\" then\r\n\tif NotExists(load(&path/SubType[Name=\"Requestor\"] with top 1)) then\r\n\t\tinsert record ( IsFormTrack=true, Position=#pos, Name=\"Requestor\", Title=\"Requestor\", IsCalculated=true, DisplayLevel=\"SummaryOnly\", UserForeignLink = \"User|@|\" + &base + \"/Field[ID=\\\"20e82a66-4d4d-436f-beb7-ca1765b61b05\\\"]\" ) at &path/SubType\r\n\tend if\r\n\tset #pos = #pos + 10\r\n\tif NotExists(load(&path/SubType[Name=\"Request\"] with top 1)) then\r\n\t\tinsert record ( IsFormTrack=true, Position=#pos, Name=\"Request\", Title=\"Request\", IsCalculated=true, DisplayLevel=\"SummaryOnly\", UserForeignLink = \"Request|@|\" + &base + \"/Field[ID=\\\"1ab66969-7892-4ae4-bde2-6a9d4477a73a\\\"]\" ) at &path/SubType\r\n\tend if\r\n\tset #pos = #pos + 10\r\n\tif NotExists(load(&path/SubType[Name=\"Date\"] with top 1)) then\r\n\t\tinsert record ( IsFormTrack=true, Position=#pos, Name=\"Date\", Title=\"Date\", DisplayLevel=\"SummaryOnly\", IsCalculated=true, DataType=\"DateTime\" ) at &path/SubType\r\n\tend if\r\n\tset #pos = #pos + 10\r\n\tif NotExists(load(&path/Flags[FlagType=\"KeepWithParent\"] with top 1)) then\r\n\t\tinsert record ( FlagType=\"KeepWithParent\" ) at &path/Flags\r\n\t\tinsert record ( FlagType=\"DisallowUserCreate\" ) at &path/Flags\r\n\t\tinsert record ( FlagType=\"DisallowUserEdit\" ) at &path/Flags\r\n\t\tinsert record ( FlagType=\"DisallowUserDelete\" ) at &path/Flags\r\n\tend if\r\nend if\r\n\r\n// insert it under Requests tab, under the Request workflow stage, Approvals tab, RequestType tab, and Completed tab.\r\nvar #fref = record ( IsFormTrack=true, Name=#name, Title=#fdef/Title, DataType=\"NestedRecord\", ComplexType=MakeLink(#fdef/Name, &path), ListType=\"SingleItem\")\r\nset #fref/Position = 127939723.75\r\nset #fref/VisibleCondition =  \"RequestFormType=\" + #fref/Name\r\n\r\n// Requests, Approvals, RequestType and Completed tab will be the same field.\r\nvar #reqFRef = Clone(#fref)\r\n\r\ninsert #reqFRef at ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Request\"]/SubType\r\nvar #reqFRefWithPath = #reqFRef\r\ninsert new #fref at ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Approval\"]/SubType\r\nvar #appFRef = #fref\r\ninsert new #fref at ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Event\"]/SubType\r\nset #fref/VisibleCondition = \"OrigName=\" + #name\r\nset #fref/Position = 128921320\r\nset #fref/ListType = \"LongList\"\r\nset #fref/Title = \"Completed\"\r\ninsert new #fref at ExtractPath(&path, &root/Applications/Model)/Field[Name=\"RequestType\"]/SubType\r\n\r\n// Request workflow stage will be different\r\nvar &fieldsToSetPath = ExtractPath(&path, &root/Applications/Model)/Field[ID=\"1ab66969-7892-4ae4-bde2-6a9d4477a73a\"]/Workflows[ID=\"83e912ff-d2e9-447d-b400-ec60b19fe43d\"]/Stages[ID=\"119b2cd8-846a-4a50-aa86-7a1d1cf94e13\"]/FieldsToSet\t\r\nvar #wfField = new record for &fieldsToSetPath\r\nset #wfField/AskUser = true\r\nset #wfField/IsMandatory = true\r\nset #wfField/_Position = 127846372\r\nset #wfField/FieldReference=\"Link|@|\" + GetPath(#reqFRefWithPath)\r\nset #wfField/IsFormTrack = true\r\ninsert #wfField at &fieldsToSetPath\r\n";
            ProjectConfig.ScriptLibraryPluginScript formTrackPlugin5 = new ProjectConfig.ScriptLibraryPluginScript();
            formTrackPlugin5.Name = "InsertFTRouteForm";
            // The Count check makes this idempotent: nothing is created when Approval already has
            // the subtype. With Name "Mgr" and RouteID "7", it creates "_Mgr7", titled "Additional
            // Information" and visible when RouteID=7. It sets OverrideTypeName "RT_Mgr7" under
            // Advanced and builds a link named "RouteForm7". That link is added as a mandatory,
            // ask-user FieldsToSet entry in two fixed substages.
            formTrackPlugin5.Script = "// #input has Name (parent field name) and RouteID\r\nvar #name = \"_\" + #input/Name + #input/RouteID\r\n\r\n// see if we've already created this type...\r\nif Count(ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Approval\"]/SubType[Name=#name])=0 then\r\n\t\r\n\t// insert it under Requests tab, under the Request workflow stage, Approvals tab, RequestType tab, and Completed tab.\r\n\tvar #fref = record ( Name=#name, Title=\"Additional Information\", DataType=\"NestedRecord\", ListType=\"SingleItem\")\r\n\tset #fref/VisibleCondition =  \"RouteID=\" + #input/RouteID\r\n\tset #fref/Position = 127939724\r\n\tset #fref/IsFormTrack = true\r\n\tinsert new #fref at ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Approval\"]/SubType\r\n\tinsert record ( OverrideTypeName = \"RT_\" + #input/Name + #input/RouteID ) at GetPath(#fref)/Advanced\r\n\t\r\n\tvar #lnk = MakeLink(\"RouteForm\" + #input/RouteID, GetPath(#fref))\r\n\t\r\n\tinsert record ( IsFormTrack=true, FieldReference=#lnk, _Position=127846372, IsMandatory=true, AskUser=true ) at &root/Applications[ID=\"478e14ee-121e-4b05-9e6c-d9d5a3c9fac9\"]/Model[ID=\"18900fce-179d-49c3-82fa-a6df7b317ba8\"]/Field[ID=\"101a794d-006c-4c22-bdf4-9d593cec6be7\"]/Workflows[ID=\"8fa90e0b-bc23-49be-ad0f-32ee2e630d3d\"]/Stages[ID=\"53125519-518d-4334-9564-6a4e2e18e161\"]/SubStages[ID=\"e3bd2dae-cf89-4f30-be9a-d6b2e960aa18\"]/FieldsToSet\r\n\t// and under the Set Complete action for tasks...\r\n\tinsert record ( IsFormTrack=true, FieldReference=#lnk, _Position=127846372, IsMandatory=true, AskUser=true ) at &root/Applications[ID=\"478e14ee-121e-4b05-9e6c-d9d5a3c9fac9\"]/Model[ID=\"18900fce-179d-49c3-82fa-a6df7b317ba8\"]/Field[ID=\"101a794d-006c-4c22-bdf4-9d593cec6be7\"]/Workflows[ID=\"8fa90e0b-bc23-49be-ad0f-32ee2e630d3d\"]/Stages[ID=\"53125519-518d-4334-9564-6a4e2e18e161\"]/SubStages[ID=\"62d7504e-7fa1-46ba-961d-f8d14e300b91\"]/FieldsToSet\r\nend if\r\n";
            ProjectConfig.ScriptLibraryPluginScript formTrackPlugin6 = new ProjectConfig.ScriptLibraryPluginScript();
            formTrackPlugin6.Name = "RecordPath";
            // Appends one record with the given Path under StandingData/TransientNodePaths.
            // GenerateForm calls it after each insert so that the created nodes are listed there.
            formTrackPlugin6.Script = "var #rec = new record for &root/StandingData/TransientNodePaths\r\nset #rec/Path = #input/Path\r\ninsert #rec at &root/StandingData/TransientNodePaths\r\n";
            ProjectConfig.ScriptLibraryPluginScript formTrackPlugin7 = new ProjectConfig.ScriptLibraryPluginScript();
            formTrackPlugin7.Name = "RemoveFTForm";
            // Reverses InsertFTForm for the name GetFTName derives. The Request copy is loaded
            // into #f before anything is deleted, because GetPath(#f) is needed to find and remove
            // the workflow FieldsToSet entry that links to it. After that, the copies under
            // Request, Approval, RequestType and Event are deleted by name.
            formTrackPlugin7.Script = "var #name = RunPlugin(\"FormTrack:GetFTName\", &path, load(&path))\r\nlog \"Removing FT Form: \" + &path + \" - \" + #name + \" - \" + #input\r\nvar #f = load(ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Request\"]/SubType[Name=#name] with top 1)\r\ndelete at ExtractPath(&path, &root/Applications/Model)/Field[ID=\"1ab66969-7892-4ae4-bde2-6a9d4477a73a\"]/Workflows[ID=\"83e912ff-d2e9-447d-b400-ec60b19fe43d\"]/Stages[ID=\"119b2cd8-846a-4a50-aa86-7a1d1cf94e13\"]/FieldsToSet[FieldReference=GetPath(#f)]\r\n\r\ndelete at ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Request\"]/SubType[Name=#name]\r\ndelete at ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Approval\"]/SubType[Name=#name]\r\ndelete at ExtractPath(&path, &root/Applications/Model)/Field[Name=\"RequestType\"]/SubType[Name=#name]\r\n\r\ndelete at ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Event\"]/SubType[Name=#name]\r\n\r\n";
            ProjectConfig.ScriptLibraryPluginScript formTrackPlugin8 = new ProjectConfig.ScriptLibraryPluginScript();
            formTrackPlugin8.Name = "RemoveFTRouteForm";
            // Acts only once the route has no ApproverFields left. It rebuilds the "_" plus Name
            // plus RouteID name that InsertFTRouteForm used. If that subtype exists, it deletes
            // the two substage FieldsToSet entries linking to it, and then the subtype itself.
            formTrackPlugin8.Script = "if Count(ExtractPath(&path, &root/Applications/Model/Field/FTRoute)/ApproverFields)=0 then\r\n\t// #input has Name (parent field name) and RouteID\r\n\tvar #name = \"_\" + #input/Name + #input/RouteID\r\n\t// insert it under Requests tab, under the Request workflow stage, Approvals tab, RequestType tab, and Completed tab.\r\n\tvar #lnk = load(ExtractPath(&path, &root/Applications/Model)/Field[Name=\"Approval\"]/SubType[Name=#name])\r\n\t\r\n\tif Exists(#lnk) then\r\n\t\tdelete at &root/Applications[ID=\"478e14ee-121e-4b05-9e6c-d9d5a3c9fac9\"]/Model[ID=\"18900fce-179d-49c3-82fa-a6df7b317ba8\"]/Field[ID=\"101a794d-006c-4c22-bdf4-9d593cec6be7\"]/Workflows[ID=\"8fa90e0b-bc23-49be-ad0f-32ee2e630d3d\"]/Stages[ID=\"53125519-518d-4334-9564-6a4e2e18e161\"]/SubStages[ID=\"e3bd2dae-cf89-4f30-be9a-d6b2e960aa18\"]/FieldsToSet[FieldReference=GetPath(#lnk)]\r\n\t\tdelete at &root/Applications[ID=\"478e14ee-121e-4b05-9e6c-d9d5a3c9fac9\"]/Model[ID=\"18900fce-179d-49c3-82fa-a6df7b317ba8\"]/Field[ID=\"101a794d-006c-4c22-bdf4-9d593cec6be7\"]/Workflows[ID=\"8fa90e0b-bc23-49be-ad0f-32ee2e630d3d\"]/Stages[ID=\"53125519-518d-4334-9564-6a4e2e18e161\"]/SubStages[ID=\"62d7504e-7fa1-46ba-961d-f8d14e300b91\"]/FieldsToSet[FieldReference=GetPath(#lnk)]\r\n\t\tdelete at GetPath(#lnk)\r\n\tend if\r\nend if\r\n";
            formTrackPlugin.Name = "FormTrack";
            formTrackPlugin.EnginePath = "";
            formTrackPlugin.EnginePathArgs = "";
            formTrackPlugin.IsExternal = false;
            formTrackPlugin.Scripts.Add(formTrackPlugin0);
            formTrackPlugin.Scripts.Add(formTrackPlugin1);
            formTrackPlugin.Scripts.Add(formTrackPlugin2);
            formTrackPlugin.Scripts.Add(formTrackPlugin3);
            formTrackPlugin.Scripts.Add(formTrackPlugin4);
            formTrackPlugin.Scripts.Add(formTrackPlugin5);
            formTrackPlugin.Scripts.Add(formTrackPlugin6);
            formTrackPlugin.Scripts.Add(formTrackPlugin7);
            formTrackPlugin.Scripts.Add(formTrackPlugin8);
            projectConfig.ScriptPlugins.Add(formTrackPlugin);
            // The second library holds four scripts, called as "Functions:" plus the script name.
            // CheckSD is run by the Startup job, and SchemaReport calls SchemaReportAddFields.
            ProjectConfig.ScriptLibraryPlugin functionsPlugin = new ProjectConfig.ScriptLibraryPlugin();
            ProjectConfig.ScriptLibraryPluginScript functionsPlugin0 = new ProjectConfig.ScriptLibraryPluginScript();
            functionsPlugin0.Name = "CheckSD";
            functionsPlugin0.Script = "var #sd = load(&root/StandingData)\r\nif NotExists(#sd) then\r\n\t// create the sd\r\n\tset #sd = new record for &root/StandingData\r\n\tset #sd/AppsRoot = \"%APPSPATH%\"\r\n\tset #sd/WebServerName = \"http://\" + GetInternalWebServerName()\r\n\tinsert #sd at &root/StandingData\r\nend if";
            ProjectConfig.ScriptLibraryPluginScript functionsPlugin1 = new ProjectConfig.ScriptLibraryPluginScript();
            functionsPlugin1.Name = "LoadApp";
            // Returns the record at the caller's path unchanged.
            functionsPlugin1.Script = "return load(&path)";
            ProjectConfig.ScriptLibraryPluginScript functionsPlugin2 = new ProjectConfig.ScriptLibraryPluginScript();
            functionsPlugin2.Name = "SchemaReport";
            // Collects report lines in a list: a heading from #input/Title, then the recursive
            // field walk from Model/Field at Indent 0 with an empty Done record. Each line then
            // has its spaces replaced by non-breaking-space entities and a line break appended.
            // The list is prefixed with a monospace style, so the indentation survives as HTML.
            functionsPlugin2.Script = "// &path is the application\r\nvar #list = NewList()\r\nvar #app = load(&path)\r\nadd \"<h1>Schema Overview for \" + #input/Title + \"</h1>\" to #list\r\nvar &path = &path/Model/Field\r\ncall RunPlugin(\"Functions:SchemaReportAddFields\", &path, record ( List=#list, Indent=0, Done=NewRecord() ))\r\nvar #newlist = NewList()\r\nadd \"<style>body { font-family: 'Lucida Console' }</style>\" to #newlist\r\nloop through #list as #item\r\n\tadd str:Replace(#item, \" \", \"&\" + \"nbsp;\") + \"<br\" + \">\" to #newlist\r\nend loop\r\nreturn #newlist\r\n";
            ProjectConfig.ScriptLibraryPluginScript functionsPlugin3 = new ProjectConfig.ScriptLibraryPluginScript();
            functionsPlugin3.Name = "SchemaReportAddFields";
            // Done is keyed by path string: a path already seen exits at once, so cyclic
            // ComplexType links stop. The walk lists fields matching the DataType filter on
            // NestedRecord or Folder and the UserForeignLink filter. Each line is prefixed with
            // one "|" plus six spaces per indent level, then "|- " when nested. Visible top-level
            // NestedRecord or Folder fields are bold and marked " - Application Tab". "(of type
            // ...)" is added only if that type's SubType was already walked. The walk recurses
            // into the ComplexType's SubType, or else the field's own SubType, at Indent+1.
            functionsPlugin3.Script = "// input is List and Indent\r\nvar #list = #input/List\r\nvar #indent = #input/Indent\r\nvar #done = #input/Done\r\nif Exists(GetVal(#done, str:ToString(&path))) then\r\n\texit script\r\nend if\r\n\r\ncall SetVal(#done, str:ToString(&path), \"OK\")\r\n\r\nloop through load(&path[DataType:a=\"NestedRecord\", DataType:a=\"Folder\", UserForeignLink:a != null]) as #field\r\n\t\tif #indent=0 then\r\n\t\t\tadd \"<br>\" to #list\r\n\t\tend if\r\n\t\tif true then\r\n\t\t\t// add indent...\r\n\t\t\tvar #line = \"\"\r\n\t\t\tloop through Numbers(1, #indent, 1) as #num\r\n\t\t\t   set #line + \"|      \"\r\n\t\t\tend loop\r\n\t\t\tif #indent > 0 then\r\n\t\t\t\tset #line + \"|- \"\r\n\t\t\tend if\r\n\t\t\tif ((#field/DataType=\"NestedRecord\") or (#field/DataType=\"Folder\")) and #indent=0 and #field/IsHidden=false then\r\n\t\t\t\tset #line + \"<b>\"\r\n\t\t\tend if\r\n\t\t\tset #line + IIf(Exists(#field/Title), #field/Title, #field/Name)\r\n\t\t\tif (#field/DataType=\"Folder\" or #field/DataType=\"NestedRecord\") and #indent=0 and #field/IsHidden=false then\r\n\t\t\t\tset #line + \"</b> - Application Tab\"\r\n\t\t\tend if\r\n\t\t\tif Exists(#field/ComplexType) then\r\n\t\t\t\tif Exists(GetVal(#done, str:ToString(GetPath(#field/ComplexType)/SubType))) then\r\n\t\t\t\t\tset #line + \" (of type \" + DescribePathSimple(GetPath(#field/ComplexType), 2, 1000) + \")\"\r\n\t\t\t\tend if\r\n\t\t\tend if\r\n\t\t\tif Exists(#field/UserForeignLink) then\r\n\t\t\t\tset #line + \" (links to \" + DescribePathSimple(GetPath(#field/UserForeignLink), 2, 1000) + \")\"\r\n\t\t\tend if\r\n\t\t\tadd #line to #list\r\n\t\t\tif Exists(#field/ComplexType) then\r\n\t\t\t\tcall RunPlugin(\"Functions:SchemaReportAddFields\", GetPath(#field/ComplexType)/SubType, record ( Done=#done, List = #list, Indent = #indent + 1))\r\n\t\t\telse\r\n\t\t\t\tcall RunPlugin(\"Functions:SchemaReportAddFields\", GetPath(#field)/SubType, record ( Done=#done, List = #list, Indent = #indent + 1))\r\n\t\t\tend if\r\n\t\tend if\r\nend loop\r\n\r\n";
            functionsPlugin.Name = "Functions";
            functionsPlugin.EnginePath = "";
            functionsPlugin.EnginePathArgs = "";
            functionsPlugin.IsExternal = false;
            functionsPlugin.Scripts.Add(functionsPlugin0);
            functionsPlugin.Scripts.Add(functionsPlugin1);
            functionsPlugin.Scripts.Add(functionsPlugin2);
            functionsPlugin.Scripts.Add(functionsPlugin3);
            projectConfig.ScriptPlugins.Add(functionsPlugin);

            // The config is returned only after every section above has been attached to it.
            return projectConfig;
        }
    }
}
