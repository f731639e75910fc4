/*
 * Generates HTML, with embedded PHP calls, for a page builder. ExpandVideoIDs turns lines of
 * "videoid,WIDTHxHEIGHT" text into YouTube iframe blocks, wrapping them in rotated divs with
 * optional thumbtack, like and comment markup. The font, caption, color and font-size helpers
 * build caption markup for images. Rotation and row state live in Module1 and font_size_offset,
 * and they carry over from call to call, so call order changes the classes and sizes produced.
 * Settings.LightBox == 2 switches between vw/CSS markup and font-tag markup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace PageGen
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Only lines that split on ',' into exactly two parts, with the second part splitting on
		/// 'x' into two integers, become videos. Any other line is copied as text, and the running
		/// row width resets. For example, "abc123&amp;t=5,560x315" gives link "abc123", width "560"
		/// and height "315".
		/// </summary>
		private string ExpandVideoIDs(string text, bool autoarrange)
		{
			string[] id = null, parms;
			string link;
			int j, l = 0, y3;
			string commentdiv;
			string commentpost;
			string videos = "";
			string videox = "";
			string gemfield = "";
			string commenttextfile;
			string commentdiv2;
			string thumbtack = "";

			// this is just a width estimate, many other factors can cause it to change 
			int div_width = Convert.ToInt32(numericUpDown_CellPadding.Value + (Decimal)border_size + (Decimal)border_size_pad) * 2 + 1;

			// Passed to determine_thumbtack_str for each video when thumbtacks are enabled.
			System.Random rand = new System.Random();

			commentdiv = "";
			commentdiv2 = commentdiv;
			commenttextfile = commentdiv;
			commentpost = commentdiv;
			// Lines end in "\r\n", a bare "\r" or, typed into Mono's text box, a bare "\n"; each
			// becomes '\r', and lines then split on it.
			text = text.Replace("\r\n", "\r").Replace("\n", "\r");

			string[] lines = text.Split('\r');

			l = 0;
			videos = "\n<div class=\"videoblock\">\n";
			for (int i = 0; i < lines.Length; i++) {
				parms = lines[i].Split(',');
				if (parms.Length == 2) {
					// id can keep the value from an earlier line, but the check below tests
					// parms.Length first, so a stale or null id is never read.
					id = parms[1].Split('x');
				}
				if (parms.Length == 2 && id.Length == 2 && int.TryParse(id[0], out _) && int.TryParse(id[1], out _)) {
					/*
					 * This is a valid YouTube video url entry so arrange the Html based on the 
					 * number of videos parsed in the horizontal and vertical.
					 * After inserting a video, increment the running horizontal video count (l).
					 * If the running count (l) exceeds a certain threshold beyond the site width,
					 * restart l at the video width and toggle the row flag.
					 */
					if (parms[0].Contains("&")) {
						// Everything from the first '&' on is dropped, so only the bare ID is used
						// as the embed path and as the element id and PHP key below.
						link = parms[0].Remove(parms[0].IndexOf('&'));
					}
					else {
						link = parms[0];
					}
					string d_w = id[0];
					string d_h = id[1];

					int bcrop = 0;
					if (checkBoxVideoFormatting.Checked) {
						bcrop = div_width;
					}
					// l is the running row width: each video adds its width plus the estimated
					// border width when formatting is on.
					l += (Convert.ToInt32 (d_w)+bcrop);
					commentdiv = "";
					commenttextfile = commentdiv;
					commentdiv2 = commentdiv;
					if (checkBoxVideoFormatting.Checked) {
						bool break_in = false;
						if (Settings.LightBox != 2)
						{
							// A row wraps once l reaches 120% of site_width. With site_width 1000
							// and border 21, three 560-wide videos give l = 581, 1162, then 1743 ≥
							// 1200, so l restarts at 560 without the border, and ay_toggle flips.
							int delta = (int)((float)site_width * 0.20f);
							if (l >= site_width + delta)
							{ // bust thru bounderies
								break_in = true;
								l = Convert.ToInt32(d_w);
								Module1.ay_toggle = !Module1.ay_toggle;
							}
						} 

						byte inter_row_toggle;
						if (i != 0 && break_in == false) inter_row_toggle = 0;
						else inter_row_toggle = 1;
						// Aspect 1.5 never reaches the panorama classes, and because video is true
						// and title false, no z-index style is appended.
						string rotate = get_rotate_string(1.5, Convert.ToBoolean(inter_row_toggle), 500, Module1.ay_toggle, true, false);

						if (Settings.LightBox == 2)
						{
							commentdiv = "\t<div class=\"" + rotate + "\" style=\"display:inline-block; float:none\" align=\"center\">";
						}
						else {
							commentdiv = "\t<div class=\"" + rotate + "\" align=\"center\">";
						}
						commentdiv2 = "</div>";
						if (checkBoxThumbtacks.Checked) {
							thumbtack = determine_thumbtack_str((int)comboBoxThumbtackSelect.SelectedIndex, rand);
						}
						else {
							thumbtack = "";
						}
						commenttextfile = "";
						if (checkBoxComments.Checked) {
							if (comboBoxCommentType.SelectedIndex == 0 || comboBoxCommentType.SelectedIndex == 2) {
								if (comboBoxCaptionOrientation.SelectedIndex == 1)
								{
									int addup;
									// Inside the enclosing checks, addup always comes out 20.
									if (!checkBoxComments.Checked)
										addup = 0;
									else
									{
											if (comboBoxCommentType.SelectedIndex == 0 || comboBoxCommentType.SelectedIndex == 2)
												addup = 20;
											else
												addup = 0;
									}
									// Orientation 1 places the caption below the frame: with pad
									// 10 and height 315, this gives top:345px.
									j = border_size_pad + addup + Convert.ToInt32(d_h);
									commenttextfile = "style=\"top:" + j + "px\"";
								}
								if (comboBoxCaptionOrientation.SelectedIndex == 2)
								{
									// Orientation 2 anchors from the bottom: with height 315 and
									// pad 10, y3 is 325, or 305 when border style 6 is selected.
									// The left offset is pad minus 5.
									y3 = Convert.ToInt32(d_h) + border_size_pad;
									if (y3>0)
									{
										if (comboBoxBorder.SelectedIndex == 6)
											y3 -= 20;
										commenttextfile = "style=\"bottom: calc(100% - " + y3 + "px); left:" + (border_size_pad - 5) + "px\"";
									}
								}
								if (comboBoxCaptionOrientation.SelectedIndex == 3)
								{
									// Orientation 3 puts the caption at the top edge, inset by the
									// border padding.
									j = border_size_pad;
									commenttextfile = "style=\"top:" + j + "px; left:" + (border_size_pad - 5) + "px\"";
								}
							}
						}
						if (checkBoxLikes.Checked)
						{
							string hmm2 = "click-trigger";
							// Element ids are built from link: "gemfield"+link, link+"i" for the
							// heart image and link+"c" for the count. The PHP helpers
							// get_like_gems, get_like_color and get_like_count run on the server,
							// keyed by the same link.
							gemfield = "\n<div id=\"gemfield" + link + "\" style=\"z-index:10000\"><?php echo get_like_gems('" + link + "'); ?> </div>";
							string hmm = "\n<div class=\"" + hmm2 + "\" data-click-id=\"" + link + "\""
										+ commenttextfile + "><div class=\"tooltip\">"
										+"<img id=\"" + link + "i\" "
										+"src = \"<?php echo get_like_color('" + link + "', $user_ip, $user_name); ?>\" "
											  + "onerror=\"this.src='graphics/" + "heart.png" + "'; \" class=\"heart_color\" width=\"20\" onclick=\"isuserloggedin('check')\"> "
										+"<span class=\"tooltiptext\" style=\"width:140px\">"
										+ "<font color=yellow>Like it</font>: click<br>"
										+ "<font color=yellow>Love it</font>: '1'+click<br>"
										+ "<font color=yellow>Funny</font>: '2'+click<br>"
										+ "<font color=yellow>WTF</font>: '3'+click<br>"
										+ "<font color=yellow>Champion</font>: '4'+click<br>"
										+ "<font color=yellow>Sad</font>: '5'+click"
										+"</span></div></div>"
										+"\n<div "+commenttextfile + " id = \"" + link + "c\" class=\"click-count\"><?php echo get_like_count('" + link + "'); ?> </div>\n";
								videox = hmm;
							}
							else
								videox = "";

						if (checkBoxComments.Checked) {
							if (comboBoxCommentType.SelectedIndex == 0 || comboBoxCommentType.SelectedIndex == 2) {
								// Each video's comments live in graphics/comments/<link>.txt. The
								// PHP only renders it if the file exists.
								commenttextfile = "graphics/comments/" + link + ".txt";
								if (!checkBoxDisableCommentPosting.Checked)
									commentpost = "<hr><form action=\"graphics/" + "comment.php"
										+ "\" method=\"POST\" name=\"" + link + "\" onsubmit=\"return submitComment(this);\"> "
										+ "<input class=\"comment\" type=\"text\" size=" + (Convert.ToInt32(d_w) / 12)
										+ " name=\"commentContent\" placeholder=\"comment...\" onclick=\"isuserloggedin('check')\">\n"
										+ "<input class=\"comment_btn\" type=\"submit\" name=\"" + link + "\" value=\"post\"></br> "
										+ "<div class=\"ccolor\" align=\"left\" id=\"" + link + "\"><?php if (file_exists('" + commenttextfile + "'))"
										+ " display_commentfile(\"" + commenttextfile + "\",true,''); ?></div></form>";
								else
									commentpost = "<div align=\"left\" id=\"" + link + "\"><?php if (file_exists('" + commenttextfile + "'))"
										+ " display_commentfile(\"" + commenttextfile + "\",true,''); ?></div></form>";
								}
							else commentpost = "";
						}
						else commentpost = "";
					} 
					else {
						// Without formatting, rows wrap by the same 120% rule, but no wrapper div,
						// like, thumbtack or comment markup is produced. Those strings stay empty
						// in that case.
						if (Settings.LightBox != 2)
						{
							int b_delta = (int)((float)site_width * 0.20f);
							if (l >= site_width + b_delta)
							{ // bust thru bounderies
								l = Convert.ToInt32(d_w);
								Module1.ay_toggle = !Module1.ay_toggle;
							}
						}
					}
					string newl;
					// The LightBox 2 layout uses an inline span so videos flow inside the
					// inline-block wrappers.
					if (Settings.LightBox == 2)
						newl = "span";
					else
						newl = "div";
					// The order is wrapper open, thumbtack, like controls, gems, iframe, comment
					// form, wrapper close.
					videos += commentdiv + thumbtack + videox + gemfield + "<" + newl + " class=\"video-container\"><iframe width=\""
						+ d_w + "\" height=\"" + d_h +
					"\" src=\"https://www.youtube.com/embed/" + link + "?rel=0\" frameborder=\"0\" allowfullscreen></iframe></" + newl + "> " + commentpost + commentdiv2 + "\n";
				}
				else {
					string breakit;
					// When rotation is on, an extra <br> follows a text line, giving rotated
					// frames more room.
					if (checkBoxVideoFormatting.Checked && comboBoxRotation.SelectedIndex > 0)
						breakit = "<br>";
					else
						breakit = "";
					videos += lines[i] + "\n<br>" + breakit;
					l = 0;
				}
			}
			// Closes the videoblock div opened before the loop.
			videos += "\n</div>\n";
			return videos;
		}

		/// <summary>
		/// True only when a video source name is entered and count_video_files finds at least one
		/// video for it.
		/// </summary>
		private bool videos_present()
		{
			if (comboBoxVideos.Text.Length > 0)
			{
				return (count_video_files(comboBoxVideos.Text) > 0);
			}
			return false;
		}
		
		/// <summary>
		/// Maps indexes 0–7 to local font family names; any other index returns "".
		/// </summary>
		private string get_font(int index)
		{
			string my_font = "";

			if (index == 0) // plain
			{
				my_font = "Arial";
			}
			else if (index == 1) // Sacramento
			{
				my_font = "Lucida Handwriting";
			}
			else if (index == 2) // Homemade Apple
			{
				my_font = "Segoe Script";
			}
			else if (index == 3) // Rouge
			{
				my_font = "Mistral";
			}
			else if (index == 4) // Miss
			{
				my_font = "Vladimir Script";
			}
			else if (index == 5) // Monsieur
			{
				my_font = "Edwardian Script ITC";
			}
			else if (index == 6) // Italiann
			{
				my_font = "Kristen ITC";
			}
			else if (index == 7) // Indie Flower
			{
				my_font = "Matura MT Script Capitals";
			}
			return (my_font);
		}
		
		/// <summary>
		/// Returns a web font family and sets size to its base font size, defaulting to "3". Index
		/// 0 gives an empty family with size "2", and an unknown index gives "" with "3".
		/// format_caption uses index 17 for titles.
		/// </summary>
		private string get_font(int Index, ref string size)
		{
			string my_font;
			my_font = "";
			size = "3";

			if (Index == 0) // plain
			{
				my_font = "";
				size = "2";
			}
			else if (Index == 1) // Sacramento
			{
				my_font = "Sacramento";
				size = "5";
			}
			else if (Index == 2) // Homemade Apple
			{
				my_font = "Homemade Apple";
			}
			else if (Index == 3) // Rouge
			{
				my_font = "Rouge Script";
				size = "5";
			}
			else if (Index == 4) // Miss
			{
				my_font = "Miss Fajardose";
				size = "6";
			}
			else if (Index == 5) // Monsieur
			{
				my_font = "Monsieur La Doulaise";
				size = "5";
			}
			else if (Index == 6) // Italiann
			{
				my_font = "Italianno";
				size = "5";
			}
			else if (Index == 7) // Indie Flower
			{
				my_font = "Indie Flower";
				size = "4";
			}
			else if (Index == 8) // Gloria Hallelujah
			{
				my_font = "Gloria Hallelujah";
			}
			else if (Index == 9) // Reenie Beanie
			{
				my_font = "Reenie Beanie";
				size = "5";
			}
			else if (Index == 10) // Frijole
			{
				my_font = "Frijole";
				size = "4";
			}
			else if (Index == 11) // Hanalei
			{
				my_font = "Hanalei";
				size = "6";
			}
			else if (Index == 12) // Butcherman
			{
				my_font = "Butcherman";
				size = "5";
			}
			else if (Index == 13) // Lalezar
			{
				my_font = "Lalezar";
				size = "4";
			}
			else if (Index == 14) // Shrikhand
			{
				my_font = "Shrikhand";
			}
			else if (Index == 15) // Old English Text MT
			{
				my_font = "Old English Text MT";
				size = "4";
			}
			else if (Index == 16) // Libre Barcode 128 Text
			{
				my_font = "Libre Barcode 128 Text";
				size = "6";
			}
			else if (Index == 17) // Fredericka the Great
			{
				my_font = "Fredericka the Great";
				size = "4";
			}
		
			return (my_font);
		}

		/// <summary>
		/// Picks caption text by comboBoxCaptionType2.SelectedIndex. sr must read from fs: each
		/// branch rewinds fs and discards sr's buffer so the description lookup scans from the
		/// start. A description of "enter caption" counts as none.
		/// </summary>
		private string get_caption(FileStream fs, StreamReader sr, int j)
		{
			string caption = "";

			if (comboBoxCaptionType2.SelectedIndex == 1) // filename
			{
				caption = Path.GetFileNameWithoutExtension(new FileInfo(ImageList[j].Filename).Name);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 2) // mm/dd/yyyy
			{
				caption = format_datetime_string(ImageList[j].date_time, 1);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 3) // Day-of-wk, Month day, year
			{
				caption = format_datetime_string(ImageList[j].date_time, 3);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 4) // hh:mm [am|pm]
			{
				caption = format_datetime_string(ImageList[j].date_time, 0);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 5) // supress midnight an noon
			{
				caption = format_datetime_string(ImageList[j].date_time, 2);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 6) // US Standard Time Zone
			{
				caption = format_datetime_string(ImageList[j].date_time, 4);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 7 || comboBoxCaptionType2.SelectedIndex == 8 || comboBoxCaptionType2.SelectedIndex == 9) // descript & (mm/dd/yyyy, Day-of-wk, Month day, year) / (hh:mm [am|pm])
			{
				int Index;
				// Indexes 7–9 put the description first, then a date in format 3, 0 or 1
				// respectively. With no description, only the date remains.
				fs.Position = 0;
				sr.DiscardBufferedData();
				caption = get_image_description(sr, ImageList[j].Filename);
				if (comboBoxCaptionType2.SelectedIndex == 7)
					Index = 3;
				else if (comboBoxCaptionType2.SelectedIndex == 8)
					Index = 0;
				else
					Index = 1;
				string datetime_str = format_datetime_string(ImageList[j].date_time, Index);
				if (caption != "" && caption != "enter caption" && datetime_str != "")
					caption = caption + "<br>" + datetime_str;
				else if(datetime_str != "")
					caption = datetime_str;
			}
			else if (comboBoxCaptionType2.SelectedIndex == 10 || comboBoxCaptionType2.SelectedIndex == 11 || comboBoxCaptionType2.SelectedIndex == 12) // (mm/dd/yyyy, Day-of-wk, Month day, year) & hh:mm [am|pm] & descript
			{
				// Same as the branch above, but the date comes first.
				int Index;
				fs.Position = 0;
				sr.DiscardBufferedData();
				caption = get_image_description(sr, ImageList[j].Filename);
				if (comboBoxCaptionType2.SelectedIndex == 10)
					Index = 3;
				else if (comboBoxCaptionType2.SelectedIndex == 11)
					Index = 0;
				else
					Index = 1;
				string datetime_str = format_datetime_string(ImageList[j].date_time, Index);
				if (caption != "" && caption != "enter caption" && datetime_str != "")
					caption = datetime_str + "<br>" + caption;
				else if (datetime_str != "")
					caption = datetime_str;
			}
			else if (comboBoxCaptionType2.SelectedIndex == 13) // Sift (+filename)
			{
				// Filename first, then the description. If there is no description, only the
				// filename is used.
				FileInfo info;
				info = new FileInfo(ImageList[j].Filename);
				fs.Position = 0;
				sr.DiscardBufferedData();
				caption = get_image_description(sr, ImageList[j].Filename);
				if (caption != "" && caption != "enter caption")
					caption = Path.GetFileNameWithoutExtension(info.Name) + "<br>" + caption;
				else
					caption = Path.GetFileNameWithoutExtension(info.Name);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 14) // Sift (+filename)
			{
				// Description first, then the filename, joined by "<BR>".
				FileInfo info;
				fs.Position = 0;
				sr.DiscardBufferedData();
				caption = get_image_description(sr, ImageList[j].Filename);
				info = new FileInfo(ImageList[j].Filename);
				if (caption != "" && caption != "enter caption")
					caption = caption + "<BR>" + Path.GetFileNameWithoutExtension(info.Name);
				else
					caption = Path.GetFileNameWithoutExtension(info.Name);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 15) // ImageID
			{
				fs.Position = 0;
				sr.DiscardBufferedData();
				// A 1-based position, so the first image gets "1".
				caption = Convert.ToString(j + 1);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 16) // Metadata
			{
				fs.Position = 0;
				sr.DiscardBufferedData();
				caption = get_metadata(j, true);
			}
			else if (comboBoxCaptionType2.SelectedIndex == 17) // metadata Latitude/Longitude & dadtetime
			{
				fs.Position = 0;
				sr.DiscardBufferedData();
				// The caption comes from date format 5, not from get_metadata's return value.
				get_metadata(j, true);
				caption = format_datetime_string(ImageList[j].date_time, 5);
			}
			else // description
			{
				fs.Position = 0;
				sr.DiscardBufferedData();
				caption = get_image_description(sr, ImageList[j].Filename);
			}
			return (caption);
		}
		
		/// <summary>
		/// Contains is case-sensitive and the order matters. "DarkRed" is tested before "Red" so it
		/// gives "Red", not "Brown". A name like "DarkBlue" matches "Blue" first and gives "Green".
		/// </summary>
		private string TitlePage_2ndLineColor(string caption_color)
		{
			if (caption_color.Contains("Blue")) return ("Green");
			else if (caption_color.Contains("Green")) return ("Blue");

			else if (caption_color.Contains("DarkRed")) return ("Red");
			else if (caption_color.Contains("Red")) return ("Brown");

			else if (caption_color.Contains("Gray")) return ("White");
			else if (caption_color.Contains("White")) return ("Gray");
			else if (caption_color.Contains("Black")) return ("Gray");

			else if (caption_color.Contains("Brown")) return ("Red");
			else if (caption_color.Contains("Yellow")) return ("Green");
			else if (caption_color.Contains("Lime")) return ("Green");
			else return ("Green");
		}

		/// <summary>
		/// Returns "" for an empty caption or "enter caption". A title always uses font index 17 at
		/// base size 6. Any other caption uses the font chosen in comboBoxCaptionType.
		/// </summary>
		private string format_caption(string caption, bool image_is_title)
		{
			string my_font = null;
			double dib;

			if (caption != "" && caption != "enter caption")
			{
				string size = "3";
				int index;
				if (image_is_title)
					index = 17;
				else
					index = comboBoxCaptionType.SelectedIndex;
				my_font = get_font(index, ref size);
				string newsize;
				if (image_is_title)
					newsize = "6";
				else
					newsize = size;
				// The offset adjustment can change font_size_offset, and this changes what the
				// later set_font_size call returns.
				size = set_font_size_vw(newsize);

				if (Settings.LightBox == 2)
				{
					string style;
					// For size 6, a = 0.6, giving a shadow of "0.6vw 0.6vw 0.3vw", and dib = 1.5,
					// giving a font size of 1.5vw.
					double a = Convert.ToDouble(size)*2.0 / 20.0;
					string b = "vw ";
					string c = a + b + a + b + (a*0.5) + "vw";
					string a_style;
					if (image_is_title)
					{
						string text_shadow;
						if (comboBoxBackgroundColor.SelectedIndex != 6)
							text_shadow = "text-shadow: " + c + " #999;";
						else
							text_shadow = "";
						a_style = text_shadow + "position: relative; bottom: 1.0vw;";
					}
					else
					{
						a_style = "";
					}
					// The attribute opens with style=" and stays open, so the font and color text
					// appended below ends up inside it.
					style = "style=\""+a_style;
					dib = Convert.ToDouble(size)*0.25;
					if (image_is_title) {
						// For titles, each <br> closes the first div and opens another in the same
						// font and size but in the companion color from TitlePage_2ndLineColor.
						caption = caption.Replace("<br>", "</div><div " + style + " font-family:'" + my_font + "'; font-size:" + dib
							+ "vw; color:" + TitlePage_2ndLineColor(comboBoxCaptionColor.Text) + "\">");
					}
					// Index 0 (plain) leaves out font-family.
					if (comboBoxCaptionType.SelectedIndex == 0 && !image_is_title) {
						caption = "<div " + style + " font-size:" + dib
							+ "vw; color:" + comboBoxCaptionColor.Text + "\">" + caption +
							"</div>";
					}
					else {
						caption = "<div " + style + " font-family:'" + my_font + "'; font-size:" + dib 
							+ "vw; color:" + comboBoxCaptionColor.Text + "\">" + caption +
							"</div>";
					}
				}
				else
				{
					string style;
					if (image_is_title)
					{
						string text_shadow;
						if (comboBoxBackgroundColor.SelectedIndex != 6)
							text_shadow = "text-shadow: 15px 15px 7px #999;";
						else
							text_shadow = "";
						style = "style=\"" + text_shadow + "position: relative; bottom: 20px;\"";
					}
					else
					{
						style = "";
					}

					my_font = get_font(index, ref size);
					string sa;
					if(image_is_title)
						sa = "6";
					else
						sa = size;
					// set_font_size clamps the base size plus offset into 1..7.
					size = set_font_size(sa);
					if (image_is_title) {
						// In a title, text after a <br> gets a font one size smaller and the
						// companion color; size 6 gives a second line at size 5.
						caption = caption.Replace("<br>", "</font><br><font " + style + " face=\"" + my_font + "\" size=\"" + (Convert.ToInt32(size) - 1) 
							+ "\" color=\"" + TitlePage_2ndLineColor(comboBoxCaptionColor.Text) + "\">");
					}
					if (comboBoxCaptionType.SelectedIndex == 0 && !image_is_title) {
						caption = "<font size=\"" + size
							+ "\" color=\"" + comboBoxCaptionColor.Text + "\">" + caption +
							"</font>";
					}
					else {
						caption = "<font " + style + " face=\"" + my_font + "\" size=\""
							+ size + "\" color=\"" + comboBoxCaptionColor.Text + "\">" + caption +
							"</font>";
					}
				}

				if (Settings.LightBox != 2)
				{
					// In this layout only, a line break goes before the caption when it is placed
					// at a non-default orientation, and after it otherwise.
					if (comboBoxCaptionOrientation.SelectedIndex != 0 && !image_is_title)
						caption = "<br>" + caption;
					else
						caption = caption + "<br>";
				}
				caption = "\n" + caption;
			}
			else {
				caption = "";
			}
			return(caption);
		}
		
		/// <summary>
		/// Adds font_size_offset to the base size. When the sum falls outside 1..7, it clamps the
		/// result and rewrites the offset so offset plus base lands on the limit. For example,
		/// offset 3 with base 5 gives 8, so the offset becomes 2 and "7" is returned. The size
		/// label on the form is refreshed as well.
		/// </summary>
		private string set_font_size(string font_size)
		{
			string bstr;
			int iii;
			int k = Convert.ToInt32(font_size);
			iii = font_size_offset + k;
			if (iii < 1) {
				font_size_offset = 1 - k;
				bstr = "1";
			} else if (iii > 7) {
				font_size_offset = 7 - k;
				bstr = "7";
			}
			else {
				bstr = Convert.ToString(iii);
			}
			labelFontSize.Text = bstr;
			if (bstr == "1")
				labelFontSize.Text = bstr + " (smallest)";
			if (bstr =="2")
				labelFontSize.Text = bstr + " (small)";
			if (bstr == "6")
				labelFontSize.Text = bstr + " (large)";
			if (bstr == "7")
				labelFontSize.Text = bstr + " (largest)";
			labelFontSize.Update();
			return (bstr);
		}

		/// <summary>
		/// Uses the same clamping and label update as set_font_size, and shares font_size_offset
		/// with it.
		/// </summary>
		private string set_font_size_vw(string font_size)
		{
			string bstr;
			int iii;
			int k = Convert.ToInt32(font_size);
			iii = font_size_offset + k;
			if (iii < 1) {
				font_size_offset = 1 - k;
				bstr = "1";
			} else if (iii > 7) {
				font_size_offset = 7 - k;
				bstr = "7";
			}
			else {
				bstr = Convert.ToString(iii);
			}
			labelFontSize.Text = bstr;
			if (bstr == "1")
				labelFontSize.Text = bstr + " (smallest)";
			if (bstr == "2")
				labelFontSize.Text = bstr + " (small)";
			if (bstr == "6")
				labelFontSize.Text = bstr + " (large)";
			if (bstr == "7")
				labelFontSize.Text = bstr + " (largest)";
			labelFontSize.Update();
			return (bstr);
		}
		
		/// <summary>
		/// Builds the class list for a frame. The angle counters and odd_even_toggle live in
		/// Module1 and advance on every call unless rotation index 0 returns "plain" early.
		/// </summary>
		private string get_rotate_string(double AR, bool first_in_row, int zindex, bool inter_row_toggle, bool video, bool title)
		{
			string class_str;
			string polaroid;
			if (checkBoxRazzleDazzle.Checked == false && Settings.LightBox != 2)
				polaroid = "";
			else {
				polaroid = "polaroid ";
			}
			class_str = polaroid;
			// A title replaces the polaroid prefix with "polaroid_title".
			if (title)
				class_str = "polaroid_title ";
			if (comboBoxRotation.SelectedIndex == 0)
				return (class_str +"plain");
			// Resets the counters to 1 if they are above divs, for example after divs gets
			// smaller.
			if (Module1.ay_angle_change > divs)
				Module1.ay_angle_change = 1;
			if (Module1.align_angle_change > divs)
				Module1.align_angle_change = 1;
			// At a row start, the side alternation is reset from the caller's row toggle. It then
			// flips after each frame, so frames alternate right and left.
			if (first_in_row) {
				Module1.odd_even_toggle = inter_row_toggle;
			}
			if (Module1.odd_even_toggle) {
				// Right and left have separate angle counters that each cycle from 1 to divs. With
				// divs 3, successive frames get right1, left1, right2, left2, right3, left3,
				// right1. A panorama (aspect over 3) gets an unnumbered class, but still advances
				// its counter.
				if (AR > 3.0) {
					class_str = class_str + "rotate_right_panorama";
				} else {
					class_str = class_str + "rotate_right" + Module1.ay_angle_change;
				}
				if (Module1.ay_angle_change < divs)
					Module1.ay_angle_change++;
				else
					Module1.ay_angle_change = 1;
			} else {
				if (AR > 3.0) {
					class_str = class_str + "rotate_left_panorama";
				} 
				else {
					class_str = class_str + "rotate_left" + Module1.align_angle_change;
				}
				if (Module1.align_angle_change < divs)
					Module1.align_angle_change++;
				else
					Module1.align_angle_change = 1;
			}
			Module1.odd_even_toggle = !Module1.odd_even_toggle;
			if (checkBoxCaptionEnable.Checked && comboBoxCaptionType2.SelectedIndex == 1) // wordwrap
				class_str = class_str + " word_wrap";
			if ((video == false && ((checkBoxCaptionEnable.Checked ||checkBoxPlacemark.Checked ||checkBoxLikes.Checked ||checkBoxDownload.Checked) && (comboBoxCaptionOrientation.SelectedIndex == 1 || comboBoxCaptionOrientation.SelectedIndex == 2)))
					||
				(title == true && (checkBoxLikes.Checked || checkBoxComments.Checked)) )
				class_str = class_str+"\"; style=\"z-index:"+zindex;
			return (class_str);
		}
	}
}
