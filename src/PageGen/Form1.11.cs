/*
 * Builds the optional pieces of an album's index.html and writes its slideshow.html, driven by the
 * form's check boxes, combo boxes and Settings. Each page_* and picture_cell_extras method returns
 * an HTML fragment, or an empty string when none of its options is on, and the page writer splices
 * these in from the top of the file to the end of the body. The fragments share state: the Likes,
 * Comments and Subscribe boxes turn on the PHP include and ppg.js together, map_string caches the
 * map between calls, and tack_rand feeds every thumbtack. drop_video_or_url handles non-folder
 * drops and can switch the album to videos_only, which later fragments consult.
 * create_slideshow_page opens one C-runtime file handle, lets a header writer close head and open
 * the slide container, then appends the slides and closing markup before closing the handle.
 */
using System;
using System.IO;
using System.Net;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PageGen
{
    public partial class Form1 : Form
    {
        // The slideshow page is written through the C runtime (Mono maps msvcrt to libc).
        [DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern _iobuf* fopen(string filename, string mode);
        [DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern int fputs(string str, _iobuf* file);
        [DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern int fclose(_iobuf* file);

        /// <summary>
        /// One generator for the whole form, so successive thumbtacks in a page draw from one
        /// advancing sequence instead of each call creating its own.
        /// </summary>
        private static System.Random tack_rand = new System.Random();

        /// <summary>
        /// The PHP include at the very top of index.html; only likes, comments and subscribe
        /// need the server side.
        /// </summary>
        private string page_php_prefix()
        {
            // The same three-box test as the ppg.js line in page_head_extras. The like and comment
            // markup from picture_cell_extras calls PHP functions, so it only works on pages that
            // start with this include.
            if (checkBoxLikes.Checked || checkBoxComments.Checked || checkBoxSubscribed.Checked)
                return "<?php include 'graphics/support.php'; ?>\n";
            // No server-side option: the page begins directly with its HTML, so it can be served
            // as plain HTML.
            return "";
        }   // page_php_prefix

        /// <summary>
        /// Inside &lt;head&gt;: ppg.js and the comment colour, the private robots meta, and the
        /// lightbox (1) or PhotoSwipe (2) includes. Videos-only pages get no lightbox, nor does
        /// the video blog PhotoSwipe (create_graphics_dir_if_needed copies it for neither).
        /// </summary>
        private string page_head_extras()
        {
            string s = "";
            // Fragments are appended in a fixed order, so the script include precedes the styles
            // and the lightbox includes in the head.
            if (checkBoxLikes.Checked || checkBoxComments.Checked || checkBoxSubscribed.Checked)
                s += "<script src=\"graphics/ppg.js\"></script>\n";
            if (checkBoxComments.Checked)
                s += "<style>.ccolor { color: " + comboBoxCommentColor.Text + "; }</style>\n";
            // the like help shows on hovering the heart
            if (checkBoxLikes.Checked)
                s += "<style>.tooltip { position:relative; display:inline-block; }\n.tooltiptext { visibility:hidden; position:absolute; bottom:100%; left:0; z-index:3; text-align:left; color:#fff; background:rgba(0,0,0,0.8); padding:4px; }\n"
                    + ".tooltip:hover .tooltiptext { visibility:visible; }</style>\n";
            // Only the Private box adds this meta, asking search engines not to index the page or
            // follow its links.
            if (checkBoxPrivate.Checked)
                s += "<meta name=\"robots\" content=\"noindex, nofollow\">\n";
            if (Settings.LightBox == 1 && !videos_only)
                s += "<link rel=\"stylesheet\" href=\"graphics/lightbox.css\">\n<script src=\"graphics/lightbox-plus-jquery.min.js\"></script>\n";
            if (Settings.LightBox == 2 && !videos_only && !comboBoxMode.Text.Contains("Video"))
                s += "<link rel=\"stylesheet\" href=\"graphics/dist/photoswipe.css\">\n<link rel=\"stylesheet\" href=\"graphics/dist/default-skin/default-skin.css\">\n"
                    + "<script src=\"graphics/dist/photoswipe.min.js\"></script>\n<script src=\"graphics/dist/photoswipe-ui-default.min.js\"></script>\n"
                    + "<script src=\"graphics/dist/photoswipe_initialize.js\"></script>\n";
            return s;
        }   // page_head_extras

        /// <summary>
        /// After the title and description: back button, translate element, background audio,
        /// the map (rebuilt only when create_map, else map_string is reused), slideshow link and
        /// subscribe form.
        /// </summary>
        private string page_body_top_extras(bool create_map)
        {
            string s = "";
            if (checkBoxBackButton.Checked)
                s += "<a class=\"back_button\" href=\"../index.html\">&#8592; Back</a>\n";
            if (checkBoxTranslate.Checked)
                s += "<div id=\"google_translate_element\"></div>\n<script>function googleTranslateElementInit() { new google.translate.TranslateElement({pageLanguage: 'en'}, 'google_translate_element'); }</script>\n"
                    + "<script src=\"https://translate.google.com/translate_a/element.js?cb=googleTranslateElementInit\"></script>\n";
            // The audio tag is added only if background.mp3 already exists in the album's graphics
            // folder when the page is generated. Checking the box with no file produces no tag.
            if (checkBoxAudio.Checked && File.Exists(target + "/graphics/background.mp3"))
                s += "<audio autoplay loop><source src=\"graphics/background.mp3\" type=\"audio/mpeg\"></audio>\n";
            if (checkBoxMap.Checked && GroupStats.gps_present)
            {
                // map_string persists in the form between pages. An empty string means it was
                // never built, so the first call builds it even when create_map is false.
                if (create_map || map_string == "")
                    map_string = create_maplink_and_combolist(ImageList.FindIndex(p => p.gps_present), "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
                // The map image is 80% of the site width, for example a site_width of 1000 gives
                // width="800".
                s += "<div class=\"map\"><img src=\"" + map_string + "\" width=\"" + (int)(site_width * 0.8) + "\"></div>\n";
            }
            if (checkBoxSlideshow.Checked && !videos_only)
                s += "<a class=\"slideshow_link\" href=\"slideshow.html\">Slideshow</a>\n";
            if (checkBoxSubscribed.Checked)
                s += "<form class=\"subscribe\" action=\"graphics/notifier.php\" method=\"POST\"><input type=\"email\" name=\"email\" placeholder=\"email...\"> <input type=\"submit\" value=\"Subscribe\"></form>\n";
            return s;
        }   // page_body_top_extras

        /// <summary>
        /// Inside picture j's cell after its caption: placemark, download, thumbtack, likes and
        /// comments, the last two in ExpandVideoIDs's markup keyed by the file name: escaped for
        /// the HTML attributes (id) and for PHP's single-quoted strings (php_id).
        /// </summary>
        private string picture_cell_extras(int j)
        {
            string s = "";
            string name = Path.GetFileName(ImageList[j].Filename);
            // Two escapes of one name for two contexts. For a file named Bob's.jpg, id is
            // Bob&#39;s.jpg for HTML attributes, and php_id is Bob\'s.jpg, so the quote cannot end
            // the single-quoted PHP string. Backslashes are doubled first, so the added ones are
            // not doubled again.
            string id = WebUtility.HtmlEncode(name), php_id = name.Replace("\\", "\\\\").Replace("'", "\\'");
            // InvariantCulture keeps '.' as the decimal point whatever the machine's locale. For
            // example 48.85,2.35 stays a valid q= pair instead of 48,85,2,35.
            if (checkBoxPlacemark.Checked && ImageList[j].gps_present)
                s += "\n<a href=\"https://www.google.com/maps?q=" + Convert.ToString(ImageList[j].gps_lat, CultureInfo.InvariantCulture) + "," + Convert.ToString(ImageList[j].gps_long, CultureInfo.InvariantCulture)
                    + "&z=15\" target=\"_blank\"><img src=\"graphics/map.png\" width=\"20\" title=\"map\"></a>";
            if (checkBoxDownload.Checked)
                s += "\n<a href=\"" + Uri.EscapeDataString(name) + "\" download><img src=\"graphics/download.png\" width=\"20\" title=\"download\"></a>";
            if (checkBoxThumbtacks.Checked)
                s += determine_thumbtack_str(comboBoxThumbtackSelect.SelectedIndex, tack_rand);
            // Three elements per picture are keyed off id: gemfield+id holds the like gems, id+"i"
            // is the heart image, and id+"c" is the like count. The PHP calls receive php_id, so
            // both spellings must come from the same file name. If the colour lookup yields a
            // broken image, onerror falls back to graphics/heart.png.
            if (checkBoxLikes.Checked)
                s += "\n<div id=\"gemfield" + id + "\" style=\"z-index:10000\"><?php echo get_like_gems('" + php_id + "'); ?> </div>"
                    + "\n<div class=\"click-trigger\" data-click-id=\"" + id + "\"><div class=\"tooltip\">"
                    + "<img id=\"" + id + "i\" src = \"<?php echo get_like_color('" + php_id + "', $user_ip, $user_name); ?>\" "
                    + "onerror=\"this.src='graphics/heart.png'; \" class=\"heart_color\" width=\"20\" onclick=\"isuserloggedin('check')\"> "
                    + "<span class=\"tooltiptext\" style=\"width:140px\"><font color=yellow>Like it</font>: click<br><font color=yellow>Love it</font>: '1'+click<br>"
                    + "<font color=yellow>Funny</font>: '2'+click<br><font color=yellow>WTF</font>: '3'+click<br><font color=yellow>Champion</font>: '4'+click<br>"
                    + "<font color=yellow>Sad</font>: '5'+click</span></div></div>"
                    + "\n<div id = \"" + id + "c\" class=\"click-count\"><?php echo get_like_count('" + php_id + "'); ?> </div>\n";
            // Comment types 0 and 2 show the comments, as ExpandVideoIDs does for videos.
            if (checkBoxComments.Checked && (comboBoxCommentType.SelectedIndex == 0 || comboBoxCommentType.SelectedIndex == 2))
            {
                // Each picture gets its own comment file named after it under graphics/comments.
                // php_id is used because the path is embedded in single-quoted PHP.
                string file = "graphics/comments/" + php_id + ".txt";
                // By default the cell only displays existing comments. When posting is allowed,
                // this display div is wrapped inside the form below, so the comments appear under
                // the input.
                string post = "<div class=\"ccolor\" align=\"left\" id=\"" + id + "\"><?php if (file_exists('" + file + "')) display_commentfile('" + file + "',true,''); ?></div>";
                // Input width follows the thumbnail width as the video form's follows the player's.
                if (!checkBoxDisableCommentPosting.Checked)
                    post = "<hr><form action=\"graphics/comment.php\" method=\"POST\" name=\"" + id + "\" onsubmit=\"return submitComment(this);\"> "
                        + "<input class=\"comment\" type=\"text\" size=" + (int)(Settings.DefaultThumbnailHeight * thumbnail_scale_factor * ImageList[j].aspect_ratio / 12)
                        + " name=\"commentContent\" placeholder=\"comment...\" onclick=\"isuserloggedin('check')\">\n"
                        + "<input class=\"comment_btn\" type=\"submit\" name=\"" + id + "\" value=\"post\"></br> " + post + "</form>";
                s += "\n" + post;
            }
            return s;
        }   // picture_cell_extras

        /// <summary>
        /// "Trip/index.html" when picture j is named like a sub-folder of the album (a title
        /// picture, see found_title), else null.
        /// </summary>
        private string title_page_href(int j)
        {
            // The folder list is read from disk on every call, so new sub-albums are seen
            // immediately. The target folder must exist, or GetDirectories throws.
            DirectoryInfo[] dirs = new DirectoryInfo(target).GetDirectories();
            string[] title_dirs = Array.ConvertAll(dirs, d => d.Name);
            int k = found_title(GroupStats.title_page, title_dirs, j);
            // A negative index from found_title means no sub-folder matches this picture, so the
            // caller gets null.
            if (k < 0) return null;
            // For a sub-folder named Trip the link is Trip/index.html, relative to the album page.
            return title_dirs[k] + "/index.html";
        }   // title_page_href

        /// <summary>
        /// Before &lt;/body&gt;: the videos, and PhotoSwipe's root element when LightBox is 2.
        /// </summary>
        private string page_body_end_extras()
        {
            string s = "";
            // The video markup comes entirely from ExpandVideoIDs, built from the video list text
            // and the formatting box.
            if (videos_present())
                s += ExpandVideoIDs(comboBoxVideos.Text, checkBoxVideoFormatting.Checked);
            // PhotoSwipe needs this single root element in the page. The same LightBox and
            // videos_only test as the head includes keeps the element and the scripts together.
            if (Settings.LightBox == 2 && !videos_only)
                s += "<div class=\"pswp\" tabindex=\"-1\" role=\"dialog\" aria-hidden=\"true\">\n<div class=\"pswp__bg\"></div>\n<div class=\"pswp__scroll-wrap\">\n"
                    + "<div class=\"pswp__container\"><div class=\"pswp__item\"></div><div class=\"pswp__item\"></div><div class=\"pswp__item\"></div></div>\n"
                    + "<div class=\"pswp__ui pswp__ui--hidden\">\n<div class=\"pswp__top-bar\">\n<div class=\"pswp__counter\"></div>\n"
                    + "<button class=\"pswp__button pswp__button--close\" title=\"Close (Esc)\"></button>\n<button class=\"pswp__button pswp__button--share\" title=\"Share\"></button>\n"
                    + "<button class=\"pswp__button pswp__button--fs\" title=\"Toggle fullscreen\"></button>\n<button class=\"pswp__button pswp__button--zoom\" title=\"Zoom in/out\"></button>\n"
                    + "<div class=\"pswp__preloader\"><div class=\"pswp__preloader__icn\"><div class=\"pswp__preloader__cut\"><div class=\"pswp__preloader__donut\"></div></div></div></div>\n</div>\n"
                    + "<div class=\"pswp__share-modal pswp__share-modal--hidden pswp__single-tap\"><div class=\"pswp__share-tooltip\"></div></div>\n"
                    + "<button class=\"pswp__button pswp__button--arrow--left\" title=\"Previous (arrow left)\"></button>\n<button class=\"pswp__button pswp__button--arrow--right\" title=\"Next (arrow right)\"></button>\n"
                    + "<div class=\"pswp__caption\"><div class=\"pswp__caption__center\"></div></div>\n</div>\n</div>\n</div>\n";
            return s;
        }   // page_body_end_extras

        /// <summary>
        /// Non-folder drops. With no album open only the status bar asks for a folder. A .csv
        /// (csv_path) or a YouTube link adds videos, and an album without pictures becomes
        /// videos-only; an image URL is downloaded into the album, where the watcher picks it up.
        /// </summary>
        private void drop_video_or_url(string text, string csv_path)
        {
            // Null and empty both mean no album is open. The drop is ignored apart from the status
            // message.
            if (target == null || target == "")
            {
                statusBar1.Text = "Drag a folder here first...";
                statusBar1.Update();
                return;
            }
            // A .csv path takes precedence over the dropped text. The file fills the video box and
            // is remembered as the album's video list.
            if (csv_path != null)
            {
                create_video_textbox_from_file(new FileInfo(csv_path));
                video_list_file = csv_path;
            }
            else if (text.Contains("youtu"))
            {
                // The id follows "v=" or the youtu.be/ path and ends at '&' or '?'.
                string yid = (text.IndexOf("v=") >= 0) ? text.Substring(text.IndexOf("v=") + 2) : text.Substring(text.IndexOf("youtu.be/") + 9);
                yid = yid.Split('&', '?')[0].Trim();
                if (comboBoxVideos.Text.Length == 0)
                    comboBoxVideos.Text = yid + ", " + "400" + " x " + "250";
                else
                    comboBoxVideos.Text = comboBoxVideos.Text + "\r\n" + yid + ", " + "400" + " x " + "250";
                // Both video boxes are kept identical, and the changed flag marks the expanded box
                // as edited.
                textBoxVideos.Text = comboBoxVideos.Text;
                expandedTextbox_changed = true;
            }
            else
            {
                Uri uri;
                // The file name comes from the URL path without its query, so a path ending in
                // /pics/a.jpg followed by ?x=1 saves as a.jpg. Text that is not an absolute URL,
                // or names an invalid file, is ignored.
                if (Uri.TryCreate(text.Trim(), UriKind.Absolute, out uri) && filename_valid(Path.GetFileName(uri.LocalPath)))
                {
                    try
                    {
                        // This is a synchronous download, so the form waits until it finishes. A
                        // failure is only reported in the status bar.
                        new WebClient().DownloadFile(uri, target + "/" + Path.GetFileName(uri.LocalPath));
                    }
                    catch (Exception e)
                    {
                        statusBar1.Text = "Trouble downloading..." + e.Message;
                        statusBar1.Update();
                    }
                }
                // Downloads and ignored text return here. Only the CSV and YouTube branches go on
                // to refresh the video count and the page.
                return;
            }
            update_video_count(true);
            // The album switches to videos-only only when it has no image files and at least one
            // video. The panel is then rebuilt for that mode.
            if (count_imagefiles(target) == 0 && videos_present())
            {
                videos_only = true;
                initialize_panel(videos_only);
            }
            needs_publishing(true, "Video added");
            // The album is marked as needing publishing, then the index file is reloaded so the
            // new video appears.
            reload_index_file_with_new_settings(false, true, false, true, false, false);
        }   // drop_video_or_url

        /// <summary>
        /// Writes slideshow.html in target: write_slideshow_header for the method, one slide per
        /// included picture (its medium/ copy and caption), then the end.
        /// </summary>
        unsafe private void create_slideshow_page(int method)
        {
            // Mode "w" creates slideshow.html or empties an existing one, so every call rewrites
            // it from scratch.
            _iobuf* file = fopen(target + "/slideshow.html", "w");
            fputs("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>" + textBoxTitle.Text + "</title>\n", file);
            // The header must come before any slide, because it closes head and opens the slide
            // container that the loop fills.
            write_slideshow_header(file, method);
            for (int j = 0; j < GroupStats.total_images; j++)
            {
                // Excluded pictures are skipped. Every other picture up to total_images becomes
                // one slide, in ImageList order.
                if (ImageList[j].excluded) continue;
                // The name is escaped for use in src, for example "my photo.jpg" becomes
                // my%20photo.jpg. Slides use the medium/ copy and, for method 2, the small/ copy
                // as the thumbnail.
                string name = Uri.EscapeDataString(Path.GetFileName(ImageList[j].Filename));
                // When captions are disabled, every slide gets an empty caption rather than no
                // caption element.
                string caption = (checkBoxCaptionEnable.Checked) ? get_image_description_update_textbox(j, true) : "";
                // Method 2 needs jssor's data-u markup with an overlaid caption. Methods 1 and 3
                // share the figure markup that div.sss cycles through.
                if (method == 2)
                    fputs("<div><img data-u=\"image\" src=\"medium/" + name + "\"><img data-u=\"thumb\" src=\"small/" + name + "\">"
                        + "<div style=\"position:absolute;bottom:10px;width:100%;text-align:center;color:#fff;\">" + caption + "</div></div>\n", file);
                else
                    fputs("<figure><img src=\"medium/" + name + "\"><figcaption>" + caption + "</figcaption></figure>\n", file);
            }
            // For method 2 this closes the slides div, adds the thumbnail strip, and closes
            // jssor_1. The init call comes last so the elements already exist when it runs. Other
            // methods only close div.sss.
            if (method == 2)
                fputs("</div>\n<div data-u=\"thumbnavigator\" class=\"jssort101\" style=\"position:absolute;left:0px;bottom:0px;width:980px;height:100px;background-color:#000;\" data-autocenter=\"1\" data-scale-bottom=\"0.75\">\n"
                    + "<div data-u=\"slides\"><div data-u=\"prototype\" class=\"p\" style=\"width:150px;height:100px;\"><div data-u=\"thumbnailtemplate\" class=\"t\"></div></div></div>\n</div>\n"
                    + "</div>\n<script>jssor_1_slider_init();</script>\n", file);
            else
                fputs("</div>\n", file);
            // Every slideshow ends with a link back to the album's index.html, and the handle is
            // closed only after this last write.
            fputs("<a href=\"index.html\">Album</a>\n</body>\n</html>\n", file);
            fclose(file);
        }   // create_slideshow_page

        /// <summary>
        /// Standard slider: graphics/sss.min.js shows each child of div.sss for data-delay ms.
        /// </summary>
        unsafe private void write_slideshow_header_1(_iobuf* file, int delta_ms)
        {
            // The delay goes into data-delay in milliseconds, for example 3000 shows each slide
            // for three seconds.
            fputs("<link rel=\"stylesheet\" href=\"graphics/slideshow.css\">\n<script src=\"graphics/sss.min.js\"></script>\n</head>\n<body>\n"
                + "<div class=\"sss\" data-delay=\"" + delta_ms + "\">\n", file);
        }   // write_slideshow_header_1

        /// <summary>
        /// Large slider with a thumbnail index below it (jssor), auto-playing every delta_ms.
        /// </summary>
        unsafe private void write_slideshow_header_2(_iobuf* file, int delta_ms)
        {
            // $Idle takes the same millisecond delay. ScaleSlider fits the slider to its parent,
            // capped at the 980 px design width, and retries every 30 ms while the parent still
            // reports zero width. It reruns on load and on each resize.
            fputs("<link rel=\"stylesheet\" href=\"graphics/slideshow.css\">\n<script src=\"graphics/jssor.slider-27.1.0.min.js\"></script>\n<script>\n"
                + "jssor_1_slider_init = function() {\n"
                + "  var jssor_1_slider = new $JssorSlider$(\"jssor_1\", { $AutoPlay: 1, $Idle: " + delta_ms + ", $ThumbnailNavigatorOptions: { $Class: $JssorThumbnailNavigator$, $SpacingX: 5 } });\n"
                + "  function ScaleSlider() { var w = jssor_1_slider.$Elmt.parentNode.clientWidth; if (w) jssor_1_slider.$ScaleWidth(Math.min(w, 980)); else window.setTimeout(ScaleSlider, 30); }\n"
                + "  ScaleSlider();\n  $Jssor$.$AddEvent(window, \"load\", ScaleSlider);\n  $Jssor$.$AddEvent(window, \"resize\", ScaleSlider);\n};\n</script>\n</head>\n<body>\n"
                + "<div id=\"jssor_1\" style=\"position:relative;margin:0 auto;top:0px;left:0px;width:980px;height:580px;overflow:hidden;visibility:hidden;background-color:#000;\">\n"
                + "<div data-u=\"loading\" style=\"position:absolute;top:0px;left:0px;width:100%;height:100%;text-align:center;\"><img style=\"margin-top:-19px;position:relative;top:50%;width:38px;height:38px;\" src=\"graphics/spin.svg\"></div>\n"
                + "<div data-u=\"slides\" style=\"cursor:default;position:relative;top:0px;left:0px;width:980px;height:480px;overflow:hidden;\">\n", file);
        }   // write_slideshow_header_2

        /// <summary>
        /// Full screen: the standard slider with each slide filling the window.
        /// </summary>
        unsafe private void write_slideshow_header_3(_iobuf* file, int delta_ms)
        {
            // 100vw by 100vh makes each image fill the window. object-fit: contain keeps its
            // aspect ratio, with black bars from the body background, and the caption is pinned
            // near the bottom.
            fputs("<link rel=\"stylesheet\" href=\"graphics/slideshow.css\">\n<script src=\"graphics/sss.min.js\"></script>\n"
                + "<style>body { margin: 0; background: #000; } .sss img { width: 100vw; height: 100vh; max-height: none; object-fit: contain; }"
                + " .sss figcaption { position: absolute; bottom: 10px; width: 100%; }</style>\n</head>\n<body>\n"
                + "<div class=\"sss\" data-delay=\"" + delta_ms + "\">\n", file);
        }   // write_slideshow_header_3
    }   // Form1 : Form
}   // PageGen
