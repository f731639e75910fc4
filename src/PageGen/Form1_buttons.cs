/*
 * Handlers on the main form that open an album folder, rebuild its HTML pages, step through its
 * images and edit its description, video list, exclusions and watermark overlay. Most edits end in
 * reload_index_file_with_new_settings, which sets the current directory to target, saves settings,
 * rescans when asked and then runs either Regenerate or create_main_page before refreshing the
 * browser. OpenAlbum first tries try_quick_open and falls back to Regenerate. The shared flag
 * mask_events makes handlers skip work while code changes controls. ffrw_pressed ends the
 * press-and-hold stepping loops, and kind_expandedTextboxButtons with toggle_expandedTextbox track
 * which expanded editor is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace PageGen
{
	public partial class Form1 : System.Windows.Forms.Form
	{ 
		/// <summary>
		/// Loads the album in target. It clears the per-album GPS warning and publish info, asks
		/// try_quick_open for a display, and if none comes back it regenerates the pages.
		/// Afterwards it syncs the border, publish-link, publish-form and overlay controls.
		/// open_browser and browser_only are passed only to try_quick_open.
		/// </summary>
		private void OpenAlbum(string target, bool open_browser, bool browser_only)
		{ bool display_found;

		  gps_warning_displayed = false; 

   	      published_website_url = "";

		  // Resets the publish time to a fixed early date along with the URL above, so values from
		  // a previously opened album don't carry over.
		  published_website_datetime = new DateTime(2000,1,1,0,0,0);


	      // Quick open is tried only for a non-empty path to an existing folder; every other
	      // target goes to the regenerate branch below.
	      if (target != null && target != "" && Directory.Exists(target))
		     display_found = try_quick_open(target,open_browser,browser_only);
		  else
		     display_found = false;

   		  set_caption_box_visibility();

		  // The border color and type boxes are disabled while the border box has its first entry
		  // selected, and enabled for any other entry.
		  if (comboBoxBorder.SelectedIndex == 0)
		  { comboBoxBorderColor.Enabled = false;
		    comboBoxBorderType.Enabled = false;
		  }
		  else
		  { comboBoxBorderColor.Enabled = true;
		    comboBoxBorderType.Enabled = true;
		  }
		  
	      if (!display_found)
		  { targetdir_changed = true;
		    // The relative "index.html" is resolved against the process's current directory, and
		    // its write time is recorded before Regenerate runs.
		    if (File.Exists("index.html"))
  	  	    { DateTime dt = File.GetLastWriteTime("index.html");
		      datetime_when_index_file_written = dt;
			}
		    
            // Regenerate's result replaces display_found, which later decides whether the publish
            // form is refreshed.
            display_found = Regenerate(false,true,true);

		    statusBar1.Text = "Done regenerating... creating main page now...";
		    statusBar1.Update();

	  	    // This method builds the main page itself only for video-only albums, when the video
	  	    // list file exists, or when no images were counted.
	  	    if (videos_only || File.Exists(video_list_file) || GroupStats.total_images == 0)
			{ SaveSettings();

			  this.create_main_page(false,false);
		  
 			  browser_open_refresh(false,false,false);

		  	  // The write time is read again after create_main_page, so
		  	  // datetime_when_index_file_written matches the index file just written.
		  	  if (File.Exists("index.html"))
  	  	      { DateTime dt = File.GetLastWriteTime("index.html");
		        datetime_when_index_file_written = dt;
			  }
  			}


		  }


   		  // The URL was cleared at the top of this method, so the link shows only if one of the
   		  // calls in between stored a new URL.
   		  if (published_website_url != null && published_website_url != "")
		  { linkLabelPublishedWebpage.Visible = true;
		  }
		  else
			 linkLabelPublishedWebpage.Visible = false;

		  // The publish form is refreshed only when it is open, there is something to show (a
		  // display, video-only mode or vblog mode), and no publish run is in progress.
		  if (publishopen != 0)
		  { if (display_found || videos_only || vblog_mode)
		    { if (publish != null && !Publish.running)
			        update_publish_form();
			}
		  }

		  if (overlayopen)
			  update_overlay_form();
	
		}  

 	    /// <summary>
 	    /// Appends video ids taken from a .csv file to the video list. For each line containing
 	    /// "youtu", the first comma field holding "v=" supplies the text after it, cut at the first
 	    /// '&amp;'. For example, the field "watch?v=abc123&amp;t=5" gives "abc123", which is
 	    /// appended as "abc123, 400 x 250".
 	    /// </summary>
 	    private void create_video_textbox_from_file(FileInfo fi)
		{ string yid;
		  string[] j1 = null;
		
		  yid = "";

		  // Only .csv files are read. Every line that contains "youtu" and a "v=" field adds one
		  // entry to the video list.
		  if (fi != null && fi.Exists && Path.GetExtension(fi.Name) == ".csv")
		  { 
			  FileStream fs = new FileStream(fi.FullName, FileMode.Open);

			  StreamReader sr = new StreamReader(fs);

			  if (!sr.EndOfStream)
			  { while (!sr.EndOfStream) 
			    { string s = sr.ReadLine(); 
			      // yid is reset for each line, so a line without a "v=" field can't reuse the
			      // previous line's id and is skipped by the check below.
			      yid = "";
			      if (s.Contains("youtu"))
			      { char[] j = new char[1] { ',' };
				    j1 = s.Split(j);
				    int i=0;
				    if (i < j1.Length)
				    { do 
				      { int k = j1[i].IndexOf("v=");
				        if (k >= 0)
						{  yid = j1[i].Substring(k+2);
						   break;
						}
					    i = i + 1;
				      }
				      while (i < j1.Length);
				    } 
				    if (yid.Contains("&"))
					   yid = yid.Remove(yid.IndexOf('&'));
				    if (yid == "")
					   continue;

				    // The first entry has no line break before it; later entries go on new lines.
				    // Every entry gets the fixed size 400 x 250, which is the "id, W x H" shape
				    // that count_video_files counts.
				    if (comboBoxVideos.Text.Length == 0)
				      comboBoxVideos.Text = comboBoxVideos.Text + yid + ", " +"400" + " x " +"250";
				    else
				      comboBoxVideos.Text = comboBoxVideos.Text + "\r\n" + yid + ", " +"400" + " x " +"250";
				    // The expanded text box is kept identical to the combo box, so opening the
				    // expanded editor shows the added ids.
				    textBoxVideos.Text = comboBoxVideos.Text;
				    
					// Each added id marks the album for publishing and flags the expanded text as
					// changed.
					needs_publishing(true,"Video changed");
				    expandedTextbox_changed = true; 
			        comboBoxVideos.Update();
				    textBoxVideos.Update();
			      }
 		        }
			  }
			  sr.Close();
			  sr.Dispose();
			  fs.Dispose();
		  }
		}

		/// <summary>
		/// Recounts the videos in comboBoxVideos and refreshes the video and image count labels.
		/// The formatting checkbox is shown only when at least one video is counted. When newvideo
		/// is true, the count label briefly flashes green.
		/// </summary>
		private void update_video_count(bool newvideo)
		{	Color c;
		   
		   int x = count_video_files(comboBoxVideos.Text);

		   labelVideoCount.Text = System.Convert.ToString(x) + " videos";

		   labelFileCnt.Text = get_images_count();

		   if (x > 0)
		   {  checkBoxVideoFormatting.Visible = true;
		   }
		   else
		   { checkBoxVideoFormatting.Visible = false;
		   }

		       if (newvideo)
		       {  Color ec = labelVideoCount.BackColor;
			      c = System.Drawing.Color.Green;
			      labelVideoCount.BackColor = c;
			      labelVideoCount.Update();

				  statusBar1.Text = "Video added";
				  statusBar1.Update();

				  // The old color is restored right after the two Update calls repaint, so the
				  // green shows only for the time those repaints take.
				  labelVideoCount.BackColor = ec;

		       }
		}

		/// <summary>
		/// Counts the lines shaped "id, W x H": exactly two comma fields, where the second splits
		/// on 'x' into two integers. For example, "abc, 400 x 250\r\nxyz" splits into "abc, 400 x
		/// 250", "" and "xyz", which gives a count of 1; int.TryParse accepts the spaces around 400
		/// and 250.
		/// </summary>
		private int count_video_files(string video_list)
		{ string[] spv = null;
		  string[] spx = null;
		  int cnt=0;
		  
		  int si=0;
		  
		  // Lines are split on '\r' and on '\n' (Mono's text box ends its lines with '\n' alone);
		  // the empty part between "\r\n" is no video.
		  string[] sp = video_list.Split('\r', '\n');
		  // Split always returns at least one element, so empty text runs the loop once on "" and
		  // returns 0.
		  if (0 < sp.Length)
		  { do
		    { char[] j = new char[1] { ',' };
		      spv = sp[si].Split(j);
		      // spx is assigned only when there are two comma fields, and the test below checks
		      // that length first, so a value left from an earlier line is never used.
		      if (spv.Length == 2)
			  { char[] j1 = new char[1] { 'x' };
		            spx = spv[1].Split(j1);
			  }
		      if (spv.Length == 2 && spx.Length == 2 && int.TryParse(spx[0], out _) && int.TryParse(spx[1], out _))
		              cnt = cnt + 1;
		      si = si + 1;
		    } while (si < sp.Length);
		  }
		  return cnt;
		}

	

		/// <summary>
		/// Does nothing when the browser isn't open. Otherwise it clears browseropen, disposes the
		/// embedded web control, resets the stored scroll position and closes the browser window.
		/// </summary>
		private void browser_close()
		{  if (browseropen != 0)
			{  browseropen = 0;
			   browser.webBrowser1.Dispose();

			   browser_scroll = 0; // b/c viewing a giv'n page for the first time one will start at 0 anyways
			   browser.Close();

			}
		}

  		/// <summary>
  		/// Starts an empty album: it clears target, replaces the statistics, unchecks captions,
  		/// resets the map center and the name and folder fields, closes any open browser, and hands
  		/// off to done_no_files.
  		/// </summary>
  		private void buttonNewAlbum_Click(object sender, System.EventArgs e)
		{  target = "";      
		   GroupStats = new GroupStatsDescriptor();
		   checkBoxCaptionEnable.Checked = false;

		   this.reset_comboBoxMapCenter();

		   labelName.Text = "";
		   labelName.Update();

		   this.textBox_selectedFolder.Text = "";

		   if (browseropen != 0)
			 browser_close();

		   done_no_files(false);

		}

		private void panel_Out_DragEnter(object sender,
			DragEventArgs e)
		{
			// check if there is a FileDrop format;
			// if there is, set the drag operation to copy
			if ( !(e.Data.GetDataPresent(DataFormats.FileDrop)) && !(e.Data.GetDataPresent(DataFormats.Text)) )
			{ e.Effect = DragDropEffects.None;
			}
			else
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// Works for video-only albums or an existing target folder. previewPressed is true only
		/// during the reload, and the slideshow is re-rendered only if it is enabled and the
		/// browser is currently showing it.
		/// </summary>
		private void buttonPreview_Click(object sender, System.EventArgs e)
		{
			if ( videos_only || ( (target != null) && (target != "") && (Directory.Exists(target) ) ) )
			{  set_audio_control_visibility();
			   previewPressed = true;

			   if (checkBoxSlideshow.Checked && browser_slideshow_displayed)
			      reload_index_file_with_new_settings(false,true,false,true,false,true);
			   else
			      reload_index_file_with_new_settings(false,true,false,true,false,false);

               previewPressed = false;
			}
		}

		/// <summary>
		/// browser_slideshow_displayed tracks whether the last navigation went to a URL containing
		/// "slideshow"; the preview and edit handlers use it to choose the render_slideshow
		/// argument.
		/// </summary>
		private void webBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
		{ if (e.Url.ToString().Contains("slideshow"))
		     browser_slideshow_displayed = true;
		  else
		     browser_slideshow_displayed = false;
		    
		}

		
		/// <summary>
		/// The common rebuild path. It runs only for video-only albums, or when no run is in
		/// progress and target is set. Missing infrastructure forces a rescan. If the scanned
		/// images don't all match, it does a full Regenerate; otherwise it rebuilds only the main
		/// page and, when enabled, the slideshow. Any exception is shown in a message box and the
		/// status bar and is not passed on.
		/// </summary>
		private void reload_index_file_with_new_settings(bool target_changed, bool autoopen, bool supress_status, bool rescan, bool create_map, bool render_slideshow)
		{ 
				int mp;
				
				List<FileInfo> lfpi;

				Exception exe = null; 

				DirectoryInfo Dirp = null;



		    if (videos_only || (!running && (target != "") && (target != null) ) )
  		    {  if (!infrastructure_all_exists())
				  rescan = true;


			  try
			  {   Directory.SetCurrentDirectory(target);
				  fileSystemWatcher1.Path = target;

				  // keep this here so that menu items are set correctly

                  SaveSettings();

				  // obtain the old exclusions to save... if we aren't scanning anew
				  if (!target_changed)
			  		if (GroupStats.total_images > 0 && ImageList != null && ImageList.Count > 0)
			   		   save_exclusions();
			    

					// The graphics folder is created unless this is a video-only album with no
					// images and none of the comments, likes, download or subscribed options set.
					if (!videos_only || count_imagefiles(".") > 0 || checkBoxComments.Checked || checkBoxLikes.Checked || checkBoxDownload.Checked || checkBoxSubscribed.Checked)
				    { create_graphics_dir_if_needed(target, "graphics");
				    }

					
				   Dirp = new DirectoryInfo(target);

				   lfpi = new List<FileInfo>(Dirp.GetFiles());

                   if (rescan)
				   {  GroupStats.total_images = scan_images(lfpi,supress_status);
				   }
				   mp = 0;
				   // mp decides whether the browser refreshes. The Regenerate branch sets it to 1.
				   // In the other branch a zero from create_main_page skips the refresh and leaves
				   // setting_changed as it was.
				   if (!GroupStats.all_match)
				   { targetdir_changed = true;

				     needs_publishing(true,"Picture changed");

	   		   	  if (File.Exists("index.html"))
  	  	          { DateTime dt = File.GetLastWriteTime("index.html");
		            datetime_when_index_file_written = dt;
		          }
				     Regenerate(true,!rescan,create_map);
				     mp = 1;
				   }
				   else
				   {  mp = create_main_page(supress_status,create_map);
  		  			  // GetLastWriteTime doesn't throw for a missing file; it returns a fixed
  		  			  // placeholder time.
  		  			  DateTime dt = File.GetLastWriteTime("index.html");
		              datetime_when_index_file_written = dt;

						if (checkBoxSlideshow.Checked)
							create_slideshow_page(comboBoxSlideshowMode.SelectedIndex+1);
				   }
 				 
				   if (mp > 0)
				   {  if (browseropen != 0 || autoopen)
			        	browser_open_refresh(target_changed,supress_status,render_slideshow);
                   				
			          setting_changed = false;
				   }

				   // Reached only when the steps above didn't throw, so a failed reload leaves
				   // expandedTextbox_changed set.
				   expandedTextbox_changed = false;

			       update_album_log(target);
			       if (albumlogopen)
				     display_album_log();
			  }

 		      catch (Exception exc)
			  { exe = exc;
				// The exception is shown and the status bar updated; the method then returns
				// normally to its caller.
				MessageBox.Show(exe.ToString(), "ERROR...");
  	            statusBar1.Text = String.Format("Trouble reloading with new settings...");
  	            statusBar1.Update();
			  }

  		   }
		}
		
		
		
		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			// this emulates the FF/REW buttons
			ff_rw_image(false);


		}

		private void buttonForward_Click(object sender, System.EventArgs e)
		{
			// this emulates the FF/REW buttons
			ff_rw_image(true);


		}

		/// <summary>
		/// Press-and-hold stepping. After a 150 ms pause, DoEvents lets a quick MouseUp clear
		/// ffrw_pressed, so a short click skips the loop. While the button is still held, the loop
		/// steps forward and pumps messages on each pass so MouseUp can end it. The button's Click
		/// still fires on release and steps once more.
		/// </summary>
		private void buttonForward_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{    
			ffrw_pressed = true;

			Thread.Sleep(150);  // wait x ms 
			Application. DoEvents();

			if (ffrw_pressed)
			{    while (ffrw_pressed)
                   { Application. DoEvents();
					 ff_rw_image(true);
				   }
		    }
		}

		/// <summary>
		/// This runs from inside the DoEvents calls in the MouseDown loop, and clearing the flag
		/// ends that loop.
		/// </summary>
		private void buttonForward_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{  
			ffrw_pressed = false;
		}

		/// <summary>
		/// Same hold-to-repeat loop as buttonForward_MouseDown, stepping backward.
		/// </summary>
		private void buttonBack_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{   
			ffrw_pressed = true;

			Thread.Sleep(150);  // wait x ms 
			Application. DoEvents();

					

			if (ffrw_pressed)
			{    while (ffrw_pressed)
			      { Application. DoEvents();
					ff_rw_image(false);
				  }
			}
		}

		private void buttonBack_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{   
			ffrw_pressed = false;
		}

		      /// <summary>
		      /// Toggles exclusion of the current image. It is ignored while events are masked or
		      /// when there are no images. The GPS/map advice is shown at most once until OpenAlbum
		      /// clears gps_warning_displayed.
		      /// </summary>
		      private void checkBoxExclude_Click(object sender, System.EventArgs e)
	          {  
			     // we won't do anything unless we have some images
			     if (!mask_events && (GroupStats.total_images > 0) )
			     {   
					
					 if (checkBoxMap.Checked && gps_warning_displayed == false)
					 {  MessageBox.Show(String.Format("For better performance... If you are going to be doing lots of exclusions, it is best to disable GPS/Map while doing so, since each exclusion change causes the map to be re-created (necessarily). To avoid this and make exclusions quickly" + "\n" + "- Disable GPS/Map" + "\n" + "- make any exlclusions" + "\n" + "- re-enable GPS/Map"));
						gps_warning_displayed = true;
					 }


					 // The count goes up only when an image changes from included to excluded, and
					 // down when it is included again, so no image is counted twice.
					 if (!(ImageList[current_picture].excluded) && checkBoxExclude.Checked == true)
						++GroupStats.exclusions;
					 else if (ImageList[current_picture].excluded && checkBoxExclude.Checked == false)
						--GroupStats.exclusions;

					 labelExclusionCnt.Text = (System.Convert.ToString(GroupStats.exclusions));
					 labelExclusionCnt.Update();

		             // The flag is written only after the counting above, because the counting
		             // compares the old flag with the checkbox.
		             ImageList[current_picture].excluded = checkBoxExclude.Checked;

					 needs_publishing(true,"Exclusions changed");

					 save_exclusions();

				     // target_changed is passed as true, so the reload doesn't save exclusions
				     // again after save_exclusions above; it rescans and rebuilds the map without
				     // opening a browser.
				     reload_index_file_with_new_settings(true,false,true,true,true,((checkBoxSlideshow.Checked && browser_slideshow_displayed)?(true):(false)));

				     // After an ordinary exclusion the view moves to the next image. A call from
				     // buttonClearAll sets exclusions_reset, so the view stays put and the flag is
				     // cleared.
				     if (!exclusions_reset)
				     {   ff_rw_image(true);

					     pictureBox1.Focus();
				     }
				     else
                         exclusions_reset = false;
			     }
		      }

    
			  /// <summary>
			  /// Clears every exclusion after a confirmation. Answering No returns with nothing
			  /// changed.
			  /// </summary>
			  private void buttonClearAll_Click(object sender, System.EventArgs e)
			  { int x, n;
                  string uses;

				  if (!mask_events)
				  {   if (GroupStats.total_images > 0)
				      {  n = GroupStats.exclusions;

				         // When n is zero, only the confirmation is skipped; the clearing below
				         // still runs.
				         if (n == 0)
					        MessageBox.Show("You don't have any exclusions to clear");
				         else
				         {   if (n == 1)
						         uses = " exclusion";
					         else
						         uses = " exlcusions";

					      if (MessageBox.Show(this, "Are you sure ?    You have " + n + uses + ".\n\nThis clears all exclusions so that all images will be displayed. \nThis will remove any exclusions you set; which cannot be undone." , "WARNING...", MessageBoxButtons.YesNo) == DialogResult.No)
					      { statusBar1.Text = "No exclusions removed...";
						     statusBar1.Update();
					         return;
					      }
					      else
					      {  statusBar1.Text = "All exclusions removed...";
						     statusBar1.Update();
					      }
				         }

				         x = 0;
					 
				 	     // The loop uses total_images as its bound, so ImageList must hold at
				 	     // least that many entries.
				 	     if (0 < GroupStats.total_images)
					     {  do
					        { ImageList[x].excluded = false;
						      x = x + 1;
					        } while (x < GroupStats.total_images);
					     }

					     GroupStats.exclusions = 0;

					     checkBoxExclude.Checked = false;
						 exclusions_reset = true; 
					     // With the checkbox unchecked and the current image's flag already false,
					     // the click handler leaves the count at 0. It then saves, reloads and,
					     // because exclusions_reset is set, doesn't advance.
					     checkBoxExclude_Click(null,null);

  				         pictureBox1.Focus();


				      }
				   }

			 }     
		 // if we don't need to reanalyze and possibly rescan (for new picture(s))...
		  // then we are just viewing a different picture
		  private void ff_rw_image(bool forward)
		  {	  

			  // Runs only when images are loaded and no run is in progress. The current caption is
			  // stored before the index changes. The index is clamped to the ends: with 10 images
			  // and current_picture 9, stepping forward gives 10, which is clamped back to 9, and
			  // image 9 is shown again. The progress bar maximum is total_images-1, so the index
			  // is always a valid bar value.
			  if ( (GroupStats != null) && ( GroupStats.total_images > 0 ) && (!running) )
		      {   store_current_caption();

				  label7.Visible = false;
				  labelSubtitle.Visible = false;

				  checkBoxExclude.Visible = true;
				  buttonClearAll.Visible = true;

			      progressBar1.Minimum = 0;
			      progressBar1.Maximum = GroupStats.total_images-1;

			     if (forward)
			     {  current_picture = current_picture + 1;
				    if (current_picture > GroupStats.total_images-1)
					current_picture = GroupStats.total_images-1;

			     }
			     else
			     { current_picture = current_picture - 1;
			       if (current_picture < 0)
				    current_picture = 0;
			      }
			      progressBar1.Value = current_picture;
			      progressBar1.Update();

			      statusBar1.Text = "Showing " + (current_picture+1) + "/" + GroupStats.total_images + " : " + ImageList[current_picture].Filename;
			      statusBar1.Update();
			
			
			      display_image(current_picture);
		    }
		  }

		  /// <summary>
		  /// A positive wheel delta steps forward and a negative one steps back; a zero delta only
		  /// refocuses the picture box.
		  /// </summary>
		  private void pictureBox1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		  {
              if (e.Delta > 0)
			     ff_rw_image(true);

			  if (e.Delta < 0)
			     ff_rw_image(false);

			 pictureBox1.Focus(); 

      
		  }

		  private void pictureBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		  { if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down)
		     {  ff_rw_image(false);
		     }


		    if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Space)
		     {  ff_rw_image(true);
		     }


		  }

		  /// <summary>
		  /// Marks every key as an input key so arrows and Space reach KeyDown instead of being
		  /// used for focus navigation.
		  /// </summary>
		  private void pictureBox1_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		  { e.IsInputKey = true;
		  }

		  /// <summary>
		  /// Taking focus on hover sends wheel and key events to the picture box without a click.
		  /// </summary>
		  private void pictureBox1_MouseEnter(object sender, System.EventArgs e)
		  {  pictureBox1.Focus();
		  }

		private void buttonAbout_Click(object sender, System.EventArgs e)
		{	string bd;
			
			about = new About();

			// The build date shown is the last write time of the running executable file.
			DateTime dt = System.IO.File.GetLastWriteTime(System.Reflection.Assembly.GetExecutingAssembly().Location);
			bd = dt.ToString();

			about.labelVersion.Text = "7.3";
			about.linkLabel1.Text = "http://www.album-maker.example";
			about.labelBuildDate.Text = bd;
			about.ShowDialog();
		}


		/// <summary>
		/// Opens or closes an expanded text box over a combo box: x is 0 for the description and 1
		/// for the videos. Because entities_replaced is always true, the outer test passes only for
		/// the same kind as the last call or when no editor is shown. A request for the other kind
		/// while one is open is ignored. Opening copies the combo text into the box; closing copies
		/// it back, recounts videos for kind 1, and reloads or marks for publishing if the text
		/// changed.
		/// </summary>
		private void toggle_description_dialog(TextBox textBox, ComboBox comboBox, int x)
		{  bool entities_replaced = true;

			if (kind_expandedTextboxButtons == x || toggle_expandedTextbox != entities_replaced)
			{ kind_expandedTextboxButtons = x;
			  if (!toggle_expandedTextbox)
			  { Point p = comboBox.Location;
			    textBox.Location = new Point(0,comboBox.Height + p.Y);
				textBox.Text = comboBox.Text;
				textBox.Visible = true;
				textBox.BringToFront();
				buttonDescriptionPreview.Visible = true;
				buttonDescriptionDone.Visible = true;
			  }
			  else
			  { string h = comboBox.Text;
			    Point p = comboBox.Location;
				Point ww = comboBox.Location;
				// On closing, the hidden box is moved 600 pixels to the right of the combo box's
				// X.
				textBox.Location = new Point(ww.X + 600,comboBox.Height + p.Y);
				comboBox.Text = textBox.Text;
				textBox.Visible = false;
				buttonDescriptionPreview.Visible = false;
				buttonDescriptionDone.Visible = false;

		        if (x == 1)
				{   update_video_count(false);
				}               

				if (expandedTextbox_changed)
				{ if (running)
				        needs_publishing(true,"Description changed");                
				  else
				  { if (checkBoxSlideshow.Checked && browser_slideshow_displayed)
                         reload_index_file_with_new_settings(false,true,false,true,false,true);
			            else
				         reload_index_file_with_new_settings(false,true,false,true,false,false);
					     
				   }
				   expandedTextbox_changed = false;
				}
				  			
			  }

			  Point q = textBox.Location;
			  Point qq = textBox.Location;
			  // Aligns the Done button's right edge with the box's right edge, just below the box.
			  // For example, box X 0, box width 500 and Done width 75 give Done X 425.
			  int nx = qq.X - buttonDescriptionDone.Width;
			  buttonDescriptionDone.Location = new Point(textBox.Width + nx, textBox.Height + q.Y);

			  Point r = buttonDescriptionDone.Location;
			  Point rr = buttonDescriptionDone.Location;
			  // Places Preview just left of Done with a one-pixel gap: Done X 425 and Preview
			  // width 75 give Preview X 349.
			  int mx = -1 - buttonDescriptionPreview.Width;
			  buttonDescriptionPreview.Location = new Point(rr.X + mx, r.Y);

			  textBox.Focus();
			  textBox.Update();
			  
			  // The flip comes last, so every test above saw the state from before this call.
			  toggle_expandedTextbox = toggle_expandedTextbox?(false):(true);

			}
		}

        /// <summary>
        /// The drop-down arrow opens or closes the expanded description editor instead of a list.
        /// </summary>
        private void comboBoxDescription_DropDown(object sender, EventArgs e)
        {
			toggle_description_dialog(textBoxDescription, comboBoxDescription, 0);
        }

        private void comboBoxDescription_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            comboBoxDescription.SelectAll();
        }

        /// <summary>
        /// Mirrors each keystroke into the expanded box and marks the album for publishing. Return
        /// rebuilds the pages, and the key is suppressed.
        /// </summary>
        private void comboBoxDescription_KeyUp(object sender, KeyEventArgs e)
        {   textBoxDescription.Text = comboBoxDescription.Text;
		    textBoxDescription.Update();
			
			needs_publishing(true,"Description changed");

            if (e.KeyCode == Keys.Return)
			{

				if (checkBoxSlideshow.Checked && browser_slideshow_displayed)
                     reload_index_file_with_new_settings(false,true,false,true,false,true);
			    else
				     reload_index_file_with_new_settings(false,true,false,true,false,false);
					   
				e.SuppressKeyPress = true;
			}
        }

        /// <summary>
        /// Mirrors the expanded box back into the combo box. On Escape the editor closes; because
        /// expandedTextbox_changed was just set, closing already reloads when no run is in
        /// progress, and the reload below follows it.
        /// </summary>
        private void textBoxDescription_KeyUp(object sender, KeyEventArgs e)
		{   comboBoxDescription.Text = textBoxDescription.Text;
		    comboBoxDescription.Update();

			expandedTextbox_changed = true;
			needs_publishing(true,"Description changed");

            if (e.KeyCode == Keys.Escape)
			{   toggle_description_dialog(textBoxDescription, comboBoxDescription, 0);
				
				if (checkBoxSlideshow.Checked && browser_slideshow_displayed)
                         reload_index_file_with_new_settings(false,true,false,true,false,true);
			    else
				         reload_index_file_with_new_settings(false,true,false,true,false,false);
						
				e.SuppressKeyPress = true;
			}
        }


        /// <summary>
        /// Done closes whichever editor kind is open, first marking the album for publishing if the
        /// text changed.
        /// </summary>
        private void buttonDescriptionDone_Click(object sender, EventArgs e)
        {
			if (kind_expandedTextboxButtons == 0)
			{  if (expandedTextbox_changed)
			      needs_publishing(true,"Description changed");
		       toggle_description_dialog(textBoxDescription, comboBoxDescription, 0);
			}
    		else if (kind_expandedTextboxButtons == 1)
			{    if (expandedTextbox_changed)
			         needs_publishing(true,"Video section changed");
		         toggle_description_dialog(textBoxVideos, comboBoxVideos, 1); 
			}  
			  
        }

        /// <summary>
        /// Pushes the expanded text into its combo box and rebuilds the pages while the editor
        /// stays open.
        /// </summary>
        private void buttonDescriptionPreview_Click(object sender, EventArgs e)
        {
			if (kind_expandedTextboxButtons == 0)
		       comboBoxDescription.Text = textBoxDescription.Text;
					
			if (kind_expandedTextboxButtons == 1)
		       comboBoxVideos.Text = textBoxVideos.Text;
			
			if (checkBoxSlideshow.Checked && browser_slideshow_displayed)
                   reload_index_file_with_new_settings(false,true,false,true,false,true);
			else
				   reload_index_file_with_new_settings(false,true,false,true,false,false);
        }


        private void comboBoxVideos_DropDown(object sender, EventArgs e)
        {
         toggle_description_dialog(textBoxVideos,comboBoxVideos, 1);
        }

        private void comboBoxVideos_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            comboBoxVideos.SelectAll();
        }

        /// <summary>
        /// Video list keystrokes are mirrored like the description's. Return rebuilds without the
        /// slideshow and flashes the video count.
        /// </summary>
        private void comboBoxVideos_KeyUp(object sender, KeyEventArgs e)
        {   textBoxVideos.Text = comboBoxVideos.Text;
		    textBoxVideos.Update();
			
			needs_publishing(true,"Video section changed");

            if (e.KeyCode == Keys.Return)
			{    reload_index_file_with_new_settings(false,true,false,true,false,false);
					   
				e.SuppressKeyPress = true;

				update_video_count(true);
				
			}
        }

        private void textBoxVideos_KeyUp(object sender, KeyEventArgs e)
		{   comboBoxVideos.Text = textBoxVideos.Text;
		    comboBoxVideos.Update();

			expandedTextbox_changed = true;
			needs_publishing(true,"Video section changed");

            if (e.KeyCode == Keys.Escape)
			{   toggle_description_dialog(textBoxVideos, comboBoxVideos, 1);
				
				reload_index_file_with_new_settings(false,true,false,true,false,false);
						
				e.SuppressKeyPress = true;
			}
        }


		/// <summary>
		/// Fills the overlay form from saved settings. The album folder's settings file is tried
		/// first, then the per-user application-data file. If neither loads, this form's Overlay
		/// values are copied into the overlay form's controls with its events masked. The overlays
		/// are then redrawn without a buffer.
		/// </summary>
		private void update_overlay_form()
		{	
			string fp;
			string noverlay;

				bool using_noverlay = false;
			        // Paths are joined with a backslash, the Windows separator.
			        if (File.Exists(target + "\\" + "PPG_watermark_settings.txt"))
			             using_noverlay = overlay_form.retrieve_settings(target + "\\" + "PPG_watermark_settings.txt");
			        else
			        {  	
						 fp = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

						 string fs = "\\";
			             noverlay = fp + fs + "PhotoPageGen" + fs + "watermark_settings.txt";
				       
						 if (File.Exists(noverlay))
				       	 {  fs = "\\";
							using_noverlay = overlay_form.retrieve_settings(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + fs + "PhotoPageGen" + fs + "watermark_settings.txt");
						 }

					 }
					 			           
			        overlay_form.target = target;

			        if (!using_noverlay)
			        {   overlay_form.mask_events = true;
				        overlay_form.checkBoxAuthor.Checked = Overlay.author.enable;
				        overlay_form.textBoxAuthor.Text = Overlay.author.text;
				        overlay_form.comboBoxAuthorColor.SelectedIndex = Overlay.author.color;
				        overlay_form.comboBoxAuthorFont.SelectedIndex = 1;   
				        overlay_form.comboBoxAuthorFontsize.SelectedIndex = Overlay.author.fontsize_index;
				        overlay_form.Overlay.author.location = Overlay.author.location;

				        overlay_form.checkBoxCaption.Checked = Overlay.caption.enable;
				        overlay_form.comboBoxCaptionColor.SelectedIndex = Overlay.caption.color;
				        overlay_form.comboBoxCaptionFont.SelectedIndex = Overlay.caption.font;   
				        overlay_form.comboBoxCaptionFontsize.SelectedIndex = Overlay.caption.fontsize_index;
				        overlay_form.Overlay.caption.location = Overlay.caption.location;

				        overlay_form.checkBoxDatetime.Checked = Overlay.datetime.enable;
				        overlay_form.comboBoxDatetimeColor.SelectedIndex = Overlay.datetime.color;                    
				        overlay_form.comboBoxDatetimeFontsize.SelectedIndex = Overlay.datetime.fontsize_index;                    				        overlay_form.comboBoxDateformat.SelectedIndex = Overlay.datetime.format;				        
				        overlay_form.Overlay.datetime.location = Overlay.datetime.location;

				        overlay_form.checkBoxFilename.Checked = Overlay.filename.enable;
				        overlay_form.comboBoxFilenameColor.SelectedIndex = Overlay.filename.color;   
				        overlay_form.comboBoxFilenameFontsize.SelectedIndex = Overlay.filename.fontsize_index;   
				        overlay_form.Overlay.filename.location = Overlay.filename.location;

				        overlay_form.checkBoxGraphic.Checked = Overlay.graphic.enable;
				        // An empty graphic filename shows the "Filename" placeholder text instead
				        // of a blank box.
				        if (Overlay.graphic.filename == "")
 				             overlay_form.textBoxGraphicsFilename.Text = "Filename";
				        else
				             overlay_form.textBoxGraphicsFilename.Text = Overlay.graphic.filename;

				        overlay_form.Overlay.graphic.location = Overlay.graphic.location;

				        overlay_form.trackBarScale.Value = Overlay.graphic.scale;                   

				        // The graphic is loaded into a bitmap only when the named file exists.
				        if (Overlay.graphic.filename != null && Overlay.graphic.filename != "" && File.Exists(Overlay.graphic.filename))
				            overlay_form.graphic = new Bitmap(Overlay.graphic.filename);

				        overlay_form.checkBoxWatermark.Checked = Overlay.watermark.enable;
				        // With no saved watermark text the box shows the "Watermark" placeholder.
				        if (Overlay.watermark.text == "")
 				             overlay_form.textBoxWatermark.Text = "Watermark";
				        else
				             overlay_form.textBoxWatermark.Text = Overlay.watermark.text;


				        overlay_form.trackBarAlpha.Value = Overlay.watermark.alpha;
				        overlay_form.comboBoxWatermarkColor.SelectedIndex = Overlay.watermark.color;
				        
						overlay_form.Overlay.watermark.location = Overlay.watermark.location;

				        overlay_form.mask_events = false;
			        }

			        overlay_form.mousedown = true;
			        overlay_form.draw_overlays(false);	// don't use a graphics buffer this time 
			        overlay_form.mousedown = false;
		}

		/// <summary>
		/// When the overlay window is already open, it is restored and moved; otherwise a new one
		/// is created, wired for close and Begin, filled, shown and placed. It always sits 10
		/// pixels left of this window: with this window at X 800 and an overlay width of 300, the
		/// overlay goes to X 490.
		/// </summary>
		private void buttonOverlay_Click(object sender, System.EventArgs e)
		{  
			if (overlayopen)
			{  if (overlay_form.WindowState == FormWindowState.Minimized)
				   overlay_form.WindowState = FormWindowState.Normal;
			  
			   overlay_form.Location = new Point(this.Location.X - 10 - overlay_form.Size.Width, this.Location.Y);
			   overlay_form.Activate(); 
  
			}
			else
			{
				overlay_form = new Watermark();

				overlay_form.FormClosed   += new System.Windows.Forms.FormClosedEventHandler(this.Form_OverlayForm_close);
				overlay_form.buttonBegin.Click += new System.EventHandler(this.buttonBegin_Click);


				update_overlay_form();
				// overlayopen becomes true before Show, so update calls from OpenAlbum can reach
				// the form once it is visible.
				overlayopen = true;

				overlay_form.Show();

				// always put the overlay window to the left of the main window
				overlay_form.Location = new Point(this.Location.X - 10 - overlay_form.Size.Width, this.Location.Y);
			
			}
		}

		/// <summary>
		/// On close, the overlay form computes its relative positions and its Overlay object
		/// replaces this form's Overlay, so the edits are kept after the window is gone.
		/// </summary>
		private void Form_OverlayForm_close(Object sender, FormClosedEventArgs e)
		{  overlay_form.compute_relative_positions();
		   this.Overlay = overlay_form.Overlay;
		   overlayopen = false;
		}

        /// <summary>
        /// Mode index 1 is vblog. Changing the mode saves settings, reopens the current album, and
        /// then disables or re-enables the controls to match the new mode.
        /// </summary>
        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
			if (!mask_events)
			{  int comboSel = comboBoxMode.SelectedIndex;	
				
			    if (comboBoxMode.SelectedIndex == 1)
				{	vblog_mode = true;
					create_graphics_dir_if_needed(target, "graphics");
				}
				else
					vblog_mode = false;
				
			    SaveSettings();

				if (target != null && target != "")
				{
					OpenAlbum(target,false,false);			
				}

			if (comboBoxMode.SelectedIndex == 1)
			{
				   disable_controls_for_vblog();
				   pictureBox1.Image = null;  // so it looks different and obvious we are in a different mode...
				   pictureBox1.Update();

				   initialize_mode();

				   label7.Visible = true;
				   labelSubtitle.Visible = true;

				   labelName.Focus();


			}
			else
			{
					label7.Visible = false;
					labelSubtitle.Visible = false;

					reenable_controls_after_vblog();

			}
				   
            	   // When switching to vblog with images loaded, settings are saved while the box
            	   // shows index 0, then index 1 is restored. Events are masked so this handler
            	   // doesn't run again.
            	   if (comboSel == 1)
				   {  if (GroupStats.total_images > 0)
					  {  mask_events=true;
						 comboBoxMode.SelectedIndex = 0;
					     SaveSettings();
					     comboBoxMode.SelectedIndex = 1;
						 mask_events = false;
					  }
				   }
				   

			}
		}

}
}
