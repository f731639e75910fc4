using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using System.Security;

namespace PageGen
{
	public partial class Form1
	{
		// do it when the person hits the ENTER key in the textBoxCaption window
		private void textBoxCaption_KeyDown(object sender, KeyEventArgs e) {
		    if (e.KeyCode == Keys.Return) {
		        ff_rw_image(true);

		        // Stops the Enter key from also reaching the text box, so no newline or beep is
		        // added to the caption.
		        e.SuppressKeyPress = true;
						// Rebuild first: the rebuild can hide the thumbnail, so the focus handler
						// is called afterwards to show it again.
						reload_index_file_with_new_settings(true, false, true, true, false, checkBoxSlideshow.Checked && browser_slideshow_displayed);
						textBoxCaption_GotFocus(null, null);   // force thumbnail into display (can be false at this point because of the rebuild of the index page)
						// Short pause so the rebuild settles before the caption is reselected for
						// the next edit.
						Thread.Sleep(200);
						textBoxCaption.SelectAll();
		        textBoxCaption.Focus();
		        textBoxCaption.Update();
		    }
		}

		private void textBoxCaption_DoubleClick(object sender, EventArgs e) {
				textBoxCaption.SelectAll();
		}

		// enables or disables the map controls depending on whether GPS data is present
		private void set_map_controls_enablement(bool from_map_enablement) {
			// Saved and restored around each programmatic change to checkBoxPlacemark so its
			// CheckedChanged handler does not run for it.
			bool save_mask_events;	  // some oddity in the .NET framework - just getting an element (checkBoxPlacemark.Checked) can trigger events sometimes and segfault...

			if (GroupStats.gps_present) {
				labelMap.Text = "GPS present";
				comboBoxMapType.Enabled = checkBoxMap.Checked;
				numericUpDownMapZoom.Enabled = checkBoxMap.Checked;
				comboBoxMapCenter.Enabled = checkBoxMap.Checked;
				label14.Enabled = checkBoxMap.Checked;
				label15.Enabled = checkBoxMap.Checked;
				comboBoxPlacemarkDistance.Enabled = checkBoxMap.Checked;
				pictureBoxPlacemark.Enabled = checkBoxMap.Checked;
				if (!vblog_mode) {
					checkBoxPlacemark.Enabled = true;
				}

				if (from_map_enablement) {
					// Restores the previous mask value rather than clearing it, so a caller that
					// already masks events stays masked.
					save_mask_events = mask_events;
					mask_events = true;
					// Placemarks follow the map checkbox only when called from the map enablement
					// path; other callers leave the user's choice alone.
					checkBoxPlacemark.Checked = (checkBoxMap.Checked) ? (true) : (false);
					mask_events = save_mask_events;
				}

			} else {
				labelMap.Text = "no GPS present";
				if (labelMap.Visible) {
					Color old = labelMap.BackColor;
					Color clr = Color.Green;
					labelMap.BackColor = clr;
					labelMap.Update();
					// Blocks the UI thread for one second so the green flash on "no GPS present"
					// is visible.
					Thread.Sleep(1000);
					labelMap.BackColor = old;
				}
				comboBoxMapType.Enabled = false;
				numericUpDownMapZoom.Enabled = false;
				comboBoxMapCenter.Enabled = false;
				label14.Enabled = false;
				label15.Enabled = false;
				comboBoxPlacemarkDistance.Enabled = false;
				pictureBoxPlacemark.Enabled = false;
				checkBoxPlacemark.Enabled = false;
				// Without GPS, placemarks are forced off, and the handler is masked so it does not
				// rebuild the page.
				save_mask_events = mask_events;
				mask_events = true;
				checkBoxPlacemark.Checked = false;
				mask_events = save_mask_events;
			}

			comboBoxMapType.Update();
			numericUpDownMapZoom.Update();
			comboBoxMapCenter.Update();
			label14.Update();
			label15.Update();
			pictureBoxPlacemark.Update();
			comboBoxPlacemarkDistance.Update();
			labelMap.Update();
		}

		// shows the textBoxCaption only when captions are enabled, an image is displayed and the caption type is editable
		private void set_caption_box_visibility() {
			if (checkBoxCaptionEnable.Checked) {
				// Caption types 1 through 6 have no editable text, so the box is hidden for them.
				// It is also hidden when no image is shown. Index 0 and 7 or higher keep it
				// editable.
				if ((comboBoxCaptionType2.SelectedIndex > 0 && comboBoxCaptionType2.SelectedIndex < 7) || !image_displayed) {
					textBoxCaption.Visible = false;
				} else {
					textBoxCaption.Visible = true;
					textBoxCaption.Enabled = true;
				}

			} else {	// no caption desired
				textBoxCaption.Visible = false;
			}
		}

		private void checkBoxCaptionEnable_CheckedChanged(object sender, System.EventArgs e) {
			if (!mask_events) {
		    set_caption_box_visibility();

				if (image_displayed) {
					if (checkBoxCaptionEnable.Checked) {
						// Repeats the check just above it, so it is always true here.
						if (checkBoxCaptionEnable.Checked) {
							get_image_description_update_textbox(current_picture, false);	// update contents of the caption
						}

					} else {
						textBoxCaption.Visible = false;
					}
				}

	      needs_publishing(true, "Caption enable toggle");
	      // update thumbnails and index file with new captions if they have changed
				// update tip page using the changed setting for captions
				reload_index_file_with_new_settings(false, true, false, true, false, checkBoxSlideshow.Checked && browser_slideshow_displayed);
			}
		}

		private void comboBoxCaption_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (!mask_events) {
		    set_caption_box_visibility();
		    needs_publishing(true, "Caption format changed");
		    // squeeze out invalid selection combinations...

				if ((this.Settings.LightBox == 2) && checkBoxComments.Checked) {	// colorbox and commments.  Both cannot be under the image
				  if (comboBoxCommentType.SelectedIndex == 0 || comboBoxCommentType.SelectedIndex == 2) {	// inline comment selected
		        if (comboBoxCaptionOrientation.SelectedIndex == 2) {
		          comboBoxCaptionOrientation.SelectedIndex = 1;	// only valid selection for comboBoxCaptionOrientation
		        }
		      }
		    }

		    // update thumbnails and index file with new captions if they have changed
		    if (checkBoxCaptionEnable.Checked || checkBoxPlacemark.Checked || checkBoxDownload.Checked || checkBoxThumbtacks.Checked) {
		      reload_index_file_with_new_settings(false, true, false, true, false, checkBoxSlideshow.Checked && browser_slideshow_displayed);
		    }

				// mark the theme as changed
		    if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---"))) {
		      comboBoxTheme.Text += "*";		  // uncorroborated change
		    }
			}
		}

		private void comboBoxCaptionType2_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (!mask_events) {
		    set_caption_box_visibility();
		    needs_publishing(true, "Caption type changed");

				// update thumbnails and index file with new captions if they have changed
		    if (checkBoxCaptionEnable.Checked) {
		  		reload_index_file_with_new_settings(false, true, false, true, false, checkBoxSlideshow.Checked && browser_slideshow_displayed);
		    }
			}
		}

		private void trackBarTransparency_Scroll(object sender, System.EventArgs e) {
		  // Slider steps are tenths: a value of 7 shows "70%".
		  statusBar1.Text = "Mat transparency = " + Convert.ToString(trackBarTransparency.Value * 10) + "%";		// display transparency setting on status line
		  statusBar1.Update();
		}

		/// <summary>
		/// The rebuild waits for the mouse release so dragging the slider does not rebuild on every
		/// step.
		/// </summary>
		private void trackBarTransparency_MouseUp(object sender, MouseEventArgs e) {
			if (!mask_events) {
		    needs_publishing(true, "Mat transparency changed");

				// update tip page and index page using the changed setting for mat transparency
				reload_index_file_with_new_settings(false, true, false, true, false, checkBoxSlideshow.Checked && browser_slideshow_displayed);
		    if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---"))) {
		      comboBoxTheme.Text += "*";		  // uncorroborated change
		    }
			}
		}

		// allows the user to use the mouse wheel to adjust the transparency slider
		private void trackBarTransparency_MouseWheel(object sender, MouseEventArgs e) {
		  if (!mask_events) {
		    // Records that the wheel changed the value. The rebuild is deferred to MouseLeave so
		    // several wheel notches cause one rebuild.
		    trackwheel_semaphore = true;

 				((HandledMouseEventArgs) e).Handled = true;
				// Masked while Value is set so the change does not run other handlers.
				mask_events = true;
				// The status text shows the value from before this step is applied.
				statusBar1.Text = "Mat transparency = " + Convert.ToString(trackBarTransparency.Value * 10) + "%";
				statusBar1.Update();

				// Moves one step per wheel event regardless of Delta size, clamped to
				// Minimum..Maximum.
				if (e.Delta > 0) {
					if (trackBarTransparency.Value < trackBarTransparency.Maximum) {
						trackBarTransparency.Value = trackBarTransparency.Value + 1;
					}
				} else {
					if (trackBarTransparency.Value > trackBarTransparency.Minimum) {
						trackBarTransparency.Value = trackBarTransparency.Value - 1;
					}
				}
		  	mask_events = false;
			}
		}

		private void trackBarTransparency_MouseLeave(object sender, System.EventArgs e) {
			// Only rebuilds if a wheel change happened since the last leave; plain hovering does
			// nothing.
			if (!mask_events && trackwheel_semaphore) {
				// update tip page and index page using the changed setting for mat transparency
				reload_index_file_with_new_settings(false, false, true, false, false, checkBoxSlideshow.Checked && browser_slideshow_displayed);
		    if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---"))) {
		      comboBoxTheme.Text += "*";		  // uncorroborated change
		    }
			  // Cleared so the next leave without wheel use skips the rebuild.
			  trackwheel_semaphore = false;
			}
		}

		private void comboBoxThumbtackSelect_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (!mask_events) {
				needs_publishing(true, "Thumbtacks changed");
		    reload_index_file_with_new_settings(false, true, false, true, false, false);
 		    if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---"))) {
		      comboBoxTheme.Text += "*";		  // uncorroborated change
		    }
			}
		}

		private void labelFileCnt_Click(object sender, System.EventArgs e) {

		}

		private void checkBoxDownload_CheckedChanged(object sender, System.EventArgs e) {
			if (!mask_events) {
				needs_publishing(true, "Download overlay changed");
				reload_index_file_with_new_settings(false, true, false, true, false, false);
		    if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---"))) {
		      comboBoxTheme.Text += "*";		  // uncorroborated change
		    }
			}
		}

		private void checkBoxPlacemark_CheckedChanged(object sender, System.EventArgs e) {
			if (!mask_events) {
				needs_publishing(true, "Placemarks changed");
				set_map_controls_enablement(false);
				reload_index_file_with_new_settings(false, true, false, true, false, false);
		    if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---"))) {
		      comboBoxTheme.Text += "*";		  // uncorroborated change
		    }
			}
		}

		private void checkBoxThumbtacks_CheckedChanged(object sender, System.EventArgs e) {
			if (!mask_events) {
				comboBoxThumbtackSelect.Visible = checkBoxThumbtacks.Checked;

				needs_publishing(true, "Thumbtacks changed");
				reload_index_file_with_new_settings(false, true, false, true, false, false);
		    if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---"))) {
		      comboBoxTheme.Text += "*";		  // uncorroborated change
		    }
			}
		}

		private void linkLabelLikesHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			MessageBox.Show(this, "Enable a like mechanism that keeps count of likes just by clicking the hearts on the images, and users can add gems as well (gold star, etc.)" +
	     "\n\nAlthough hearts are displayed in the preview, Likes will NOT function until the album is published to a real web server that supports PHP. " +
	     "They will NOT work on 3rd party services that don't support PHP (like Google Drive, OneDrive, Netlify, etc.).", "LIKES...");

		}

		// toggles likes and adjusts the cell padding to make room for the hearts
		private void checkBoxLikes_CheckedChanged(object sender, System.EventArgs e) {
			// Padding rules: likes alone always set 25. Likes with comments raise the padding to
			// 30 only when it is below 20. For example, 15 becomes 30 and 22 stays 22.
			const int LIKES_H_PAD = 25;
		  const int COMBINED_CELLPADDING = 20;
			const int LIKES_CELLPAD = 30;

			if (!mask_events) {
				if (checkBoxLikes.Checked) {	// force cellpadding automatically
				  // Masked so setting the padding does not start its own publish flag and rebuild.
				  mask_events = true;
					if (!checkBoxComments.Checked) {
						numericUpDown_CellPadding.Value = (decimal) LIKES_H_PAD;
					} else {	// both likes and comments are being displayed, so pad a little bigger
				  	if (numericUpDown_CellPadding.Value < (decimal) COMBINED_CELLPADDING) {
							numericUpDown_CellPadding.Value = (decimal) LIKES_CELLPAD;
				  	}
				  }
				  mask_events = false;

					needs_publishing(true, "Likes enabled");

				} else {
					needs_publishing(true, "Likes disabled");
				}

				// The Publish form is refreshed only while it is open and an album folder is set.
				if ((publishopen != 0) && (publish != null) && (target != null) && (target != "")) {
				  update_publish_form();
			  }
				reload_index_file_with_new_settings(false, true, false, true, false, false);
		    if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---"))) {
		      comboBoxTheme.Text += "*";		  // uncorroborated change
		    }
			}
		}

		private void checkBoxLikesHeaderKey_CheckedChanged(object sender, System.EventArgs e) {
			if (!mask_events) {
				needs_publishing(true, "Likes stats changed");
				reload_index_file_with_new_settings(false, true, false, true, false, false);
		    if (!(comboBoxTheme.Text.Contains("*") || comboBoxTheme.Text.Contains("---"))) {
		      comboBoxTheme.Text += "*";		  // uncorroborated change
		    }
			}
		}

		/// <summary>
		/// Picks the swatch colour by name. "DarkGray" is tested before the exact "Gray", and
		/// "Blackish" before the exact "Black". That way the substring tests never capture the
		/// longer names. An unmatched name returns an empty Color.
		/// </summary>
		private Color get_color(ComboBox combobox, int selected_index) {
		  Color get_color = new System.Drawing.Color();
		  string name = combobox.Text;

		  if (name.Contains("Blue")) {
		    get_color = Color.FromArgb(153, 170, 187);
		  } else if (name.Contains("Red")) {
		    get_color = Color.FromArgb(187, 153, 153);
		  } else if (name.Contains("Green")) {
		    get_color = Color.FromArgb(153, 170, 153);
		  } else if (name.Contains("Brown")) {
		    get_color = Color.FromArgb(200, 184, 168);
		  } else if (name.Contains("DarkGray")) {
		    get_color = Color.FromArgb(119, 119, 119);
		  } else if (name == "Gray") {
		    get_color = Color.FromArgb(187, 187, 187);
		  } else if (name.Contains("White")) {
		    get_color = Color.FromArgb(221, 221, 221);
		  } else if (name.Contains("Blackish")) {
		    get_color = Color.FromArgb(51, 51, 51);
		  } else if (name == "Black") {
		    get_color = Color.FromArgb(25, 25, 25);
		  }

		  return get_color;
		}

		// set color of text in combobox by index.  This functions draws the colored background for the sampler
		private void comboBoxColor_DrawItem(Object sender, DrawItemEventArgs e) {
		  SolidBrush brush = null;

		  // Index is -1 when the list has no item to draw, so nothing is drawn then.
		  if (e.Index >= 0) {
		    string n = ((ComboBox) sender).Items[e.Index].ToString();

		    // Must stay in step with get_color: the same names map to the same RGB values.
		    if (n.Contains("Blue")) {
		      brush = new SolidBrush(Color.FromArgb(153, 170, 187));
		    } else if (n.Contains("Red")) {
		      brush = new SolidBrush(Color.FromArgb(187, 153, 153));
		    } else if (n.Contains("Green")) {
		      brush = new SolidBrush(Color.FromArgb(153, 170, 153));
		    } else if (n.Contains("Brown")) {
		      brush = new SolidBrush(Color.FromArgb(200, 184, 168));
		    } else if (n.Contains("DarkGray")) {
		      brush = new SolidBrush(Color.FromArgb(119, 119, 119));
		    } else if (n == "Gray") {
		      brush = new SolidBrush(Color.FromArgb(187, 187, 187));
		    } else if (n.Contains("White")) {
		      brush = new SolidBrush(Color.FromArgb(221, 221, 221));
		    } else if (n.Contains("Blackish")) {
		      brush = new SolidBrush(Color.FromArgb(51, 51, 51));
		    } else if (n == "Black") {
		      brush = new SolidBrush(Color.FromArgb(25, 25, 25));
		    }

		    // Colour entries are drawn as a plain swatch with no text. Other entries get the
		    // normal background, text and focus rectangle.
		    if (brush != null) {
		      Rectangle rect = e.Bounds;
		      e.Graphics.FillRectangle(brush, rect);
		      brush.Dispose();
		    } else {
		      e.DrawBackground();
		      Color c = e.ForeColor;
		      Rectangle rect = e.Bounds;
		      TextRenderer.DrawText(e.Graphics, ((ComboBox) sender).Items[e.Index].ToString(), e.Font, rect, c, TextFormatFlags.Default);
		      e.DrawFocusRectangle();
		    }
		  }
		}

		/// <summary>
		/// Runs on its own thread (see buttonPublish_Click). ShowDialog blocks that thread until
		/// the form closes.
		/// </summary>
		public void open_publish() {
		  // publish form is opening...  initialize settings & UI
		  if ((target != null) && (target != "") && Directory.Exists(target)) {
				// A second request while the form is open only brings it forward and refreshes it.
				// No second form is created.
				if (publishopen != 0) {
	        // already opened, so bring focused window to front
	        if (publish.WindowState == FormWindowState.Minimized) {
	          publish.WindowState = FormWindowState.Normal;
	        }

	        // Places the form 20 px to the right of the main window's right edge, at the same top.
	        publish.Location = new Point(Location.X + Size.Width + 20, Location.Y);   // left corner of MAIN window + the Width + FAT SPACE = left corner of PUBLISH
	        publish.Activate();
	        update_publish_form();

	      } else {
	        publish = new Publish();
	        publish.app_dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "PhotoPageGen";
	        publish.vblog = vblog_mode;
	        publish.lightbox = this.Settings.LightBox;
	        update_publish_form();
	        // Handlers are attached once, only for a newly created form.
	        publish.comboBoxFTPDirectory.TextChanged += new EventHandler(PublishFormcomboBoxFTPDirectory_TextChanged);
	        publish.labelStatusPublish.TextChanged += new EventHandler(PublishFormLabelStatus_TextChanged);
	        publish.Location = new Point(Location.X + Size.Width + 20, Location.Y);		// this will put publish to right of main window with FAT SPACE (20px) between them
	        publish.Width = publish_form_width;			// restore last size
	        publish.Height= publish_form_height;		// restore last size
	        Publish.subscribe = (checkBoxSubscribed.Checked && !vblog_mode) ? (true) : (false);
	        // 2000-01-01 00:00 is the marker for "never published", so no date is shown for it.
	        DateTime zero_time = new DateTime(2000, 1, 1, 0, 0, 0);

	        // update status of last publish
	        if (published_website_datetime != zero_time) {
	          publish.labelLastPublished.Text = "Last published on " + published_website_datetime;
	        } else {
	          publish.labelLastPublished.Text = "";
	        }

	        // Set before ShowDialog and cleared after it returns. buttonPublish_Click polls this
	        // value.
	        publishopen = 1;
	        publish.ShowDialog();
	        publishopen = 0;
	      }
			}
		}

		private void buttonPublish_Click(object sender, System.EventArgs e) {
		  // Waits up to 200 × 20 ms = 4 seconds for the publish thread to open the form. It then
		  // continues even if the form is not open.
		  new Thread(new ThreadStart(this.open_publish)).Start();
		  int cnt = 0;
		  while (publishopen == 0) {
		    Thread.Sleep(20);
		    if (++cnt >= 200) break;
		  }

		  if (publish != null) {
		    // Attached from this thread after the wait, once per form; if the form has not been
		    // created yet, no close handler is attached.
		    publish.FormClosed -= new FormClosedEventHandler(Form_PublishForm_close);
		    publish.FormClosed += new FormClosedEventHandler(Form_PublishForm_close);
		  }
		  linkLabelPublishedWebpage.Text = "Published webpage";
		}

		private void Form_PublishForm_close(Object sender, FormClosedEventArgs e) {
		  // save data elements to cache variables
		  switched_albums_while_publishing = false;
		  // Copies the form's values into cached fields so the next open and SaveSettings can use
		  // them.
		  ftp_album_dir = publish.comboBoxFTPDirectory.Text;
		  publish_which_tab = publish.tabControl1.SelectedIndex;
		  google_link = publish.textBoxLinkToShare.Text;
		  google_path = publish.textBoxGDFilePath.Text;
		  onedrive_link = publish.textBoxODAccount.Text;
		  onedrive_path = publish.textBoxODPath.Text;
		  bitballoon_link = publish.textBoxLinkToShareBitBalloon.Text;
		  neocities_link = publish.textBoxLinkToShareNeoCities.Text;

		  // save current size of publish form - for use the next time publish is opened
		  publish_form_width = publish.Width;
		  publish_form_height = publish.Height;

		  // A returned URL is kept only when the active tab's link text contains that tab's marker
		  // string and the URL is non-empty.
		  if (publish_which_tab == 1 && google_link.Contains("/gd/")) {
				if (publish.published_website_url != null && publish.published_website_url != "") {
					published_website_url = publish.published_website_url;
					update_published_website_link();
		    }
		  } else if (publish_which_tab == 2 && bitballoon_link.Contains("netlify")) {
				if (publish.published_website_url != null && publish.published_website_url != "") {
					published_website_url = publish.published_website_url;
					update_published_website_link();
				}
		  } else if (publish_which_tab == 3 && neocities_link.Contains("neocities")) {
				if (publish.published_website_url != null && publish.published_website_url != "") {
					published_website_url = publish.published_website_url;
					update_published_website_link();
				}
		  } else if (publish_which_tab == 4 && onedrive_link.Contains("/od/")) {
				if (publish.published_website_url != null && publish.published_website_url != "") {
					published_website_url = publish.published_website_url;
					update_published_website_link();
				}
		  }

		  // Cleared here as well as after ShowDialog, so the flag is reset whichever path ends
		  // first.
		  publishopen = 0;
		}

		private void PublishFormcomboBoxFTPDirectory_TextChanged(Object sender, EventArgs e) {
		  // Saves settings on every directory text change, except while events are masked.
		  if (!mask_events) {
		    ftp_album_dir = publish.comboBoxFTPDirectory.Text;
		    SaveSettings();
		  }
		}

		// fills the Publish form with the album's stats and its stored publish settings
		private void update_publish_form() {
		  // the Publish button is only enabled in the first mode
		  if (publishopen != 0) {
				// The Publish button is enabled only for mode index 0.
				publish.buttonPublish.Enabled = (comboBoxMode.SelectedIndex == 0) ? (true) : (false);
			}

		  publish.rating_enabled = checkBoxLikes.Checked;
		  publish.comments_enabled = checkBoxComments.Checked;
		  publish.titlepage_enabled = GroupStats.title_page;

		  // subscription only applies when subscribed and not in VBlog mode
		  Publish.subscribe =  (checkBoxSubscribed.Checked && !vblog_mode) ? (true) : (false);

		  // display some stats
			if (Directory.Exists(target + "/small")) {
				GroupStats.size_in_bytes_small = count_bytes(target + "/small");
			} else {
				GroupStats.size_in_bytes_small = 0;
			}
			if (Directory.Exists(target + "/medium")) {
				GroupStats.size_in_bytes_medium = count_bytes(target + "/medium");
			} else {
				GroupStats.size_in_bytes_medium = 0;
			}
			GroupStats.size_in_bytes_originals = count_bytes(target);
			publish.labelOriginalsBytes.Text = format_bytes(GroupStats.size_in_bytes_originals);
			if ((GroupStats.total_images > 0) && (GroupStats.size_in_bytes_medium > 0)) {
				// Per-image figure is a plain average: 50,000,000 bytes over 100 images shows as
				// 500,000 bytes per image. Total images must be above zero to avoid dividing by
				// zero.
				publish.labelMediumBytes.Text = format_bytes(GroupStats.size_in_bytes_medium) + "  (" + GroupStats.total_images + " images: " + format_bytes(GroupStats.size_in_bytes_medium/GroupStats.total_images) + " per image)";
			}
			if ((GroupStats.total_images > 0) && (GroupStats.size_in_bytes_small > 0)) {
				publish.labelSmallBytes.Text = format_bytes(GroupStats.size_in_bytes_small) + "  (" + GroupStats.total_images + " images: " + format_bytes(GroupStats.size_in_bytes_small/GroupStats.total_images) + " per image)";
			}

		  DirectoryInfo di = new DirectoryInfo(target);
		  // Only the last folder name is used as the remote album directory.
		  publish.remote_dirname = di.Name;				// album dir at publish only
		  publish.videos_only = videos_only;			// enable option in Publish to upload videos only - useful for VBlog and others
		  publish.labelPublishTitle.Text = "Publish " + "\"" + di.Name + "\"";

		  DateTime zero_time = new DateTime(2000, 1, 1, 0, 0, 0);

		  // update status of last publish
		  if (published_website_datetime != zero_time) {
		    publish.labelLastPublished.Text = "Last published on " + published_website_datetime;
		  } else {
		    publish.labelLastPublished.Text = "";
		  }

		  publish.target = target;
		  // Order matters: reset the form, then load the album's stored credentials, then apply
		  // the cached per-album values over them.
		  publish.start_over();

		  // update Publish form to show website associated with the album in question by loading its published credential settings
		  publish.retrieve_settings();

		  // set the sub-directory for the target website
		  publish.load_settings(ftp_album_dir, publish_which_tab, google_link, bitballoon_link, neocities_link, google_path, onedrive_link, onedrive_path);
		  // Reads the tab title after load_settings has selected the tab.
		  publish.labelSubTitle.Text = "To " + publish.tabControl1.SelectedTab.Text;

		  // if the webpage was published but then changes were made...
		  if (published_website_url != "") {
					publish.pictureBox1.Visible = (!unpublished_changes) ? (true) : (false);
					publish.pictureBox2.Visible = (unpublished_changes) ? (true) : (false);
		  }
		}

		private void update_published_website_link() {
		  if (published_website_url != null && published_website_url != "") {
		    // This can be reached from the publish form's thread, so the cross-thread check is
		    // turned off before touching main-window controls. The switch is global and stays off.
		    Control.CheckForIllegalCrossThreadCalls = false;
	      // The publish time is taken when the URL is recorded, not from the server.
	      published_website_datetime = DateTime.Now;
				if ((publishopen != 0) && (publish != null)) {
	        publish.labelLastPublished.Text = "Last published on " + published_website_datetime;
	      }

		    linkLabelPublishedWebpage.Visible = true;
		    linkLabelPublishedWebpage.Update();

		    toolTip1.SetToolTip(linkLabelPublishedWebpage, "Last published on " + published_website_datetime);		// update tool-tip

		    Color oldcolor = linkLabelPublishedWebpage.BackColor;
		    Color newcolor = Color.LightBlue;
		    linkLabelPublishedWebpage.BackColor = newcolor;
		    linkLabelPublishedWebpage.Update();

		    update_album_log(target);

		    if (albumlogopen) {
		  		display_album_log();
		    }

		    SaveSettings();
		    // Keeps the light-blue highlight for one second; blocks the calling thread.
		    Thread.Sleep(1000);
		    linkLabelPublishedWebpage.BackColor = oldcolor;
		  } else {
		    linkLabelPublishedWebpage.Visible = false;
		    linkLabelPublishedWebpage.Update();
		  }
		}

		private void PublishFormLabelStatus_TextChanged(Object sender, EventArgs e) {
		  if (!mask_events) {
		    // Only the "Done!" status text counts as a finished publish.
		    if (publish.labelStatusPublish.Text == "Done!") {
					publish_which_tab = publish.tabControl1.SelectedIndex;
					// A finish that arrives after the user switched albums is dropped, so it is
					// not recorded against the new album. The flag is cleared for the next run.
					if (switched_albums_while_publishing) {
				    switched_albums_while_publishing = false;	  // reset for next time around
				  } else {
				    published_website_url = publish.published_website_url;
				    // Clears the unpublished-changes state before the link and log are updated.
				    needs_publishing(false, "");
				    update_published_website_link();
					}
		    }
		  }
		}

		private void SaveSettings() {
			const char BACK_SLASH = '\\';
			// Written twice: a global settings file under the user's AppData and a per-album file
			// in the album folder.
			save_settings(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + BACK_SLASH + "PhotoPageGen" + BACK_SLASH + "settings.txt", true);
			// The album's copy and its Admin.txt only when an album folder is open.
			if (target != null && target != "" && Directory.Exists(target)) {
			save_settings(target + @"\" + "PPG_settings.txt", false);

			// always copy over the admin file into the graphics directory
			copy_file_to_graphics_dir("Admin.txt", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + BACK_SLASH + "PhotoPageGen" + BACK_SLASH + "Admin.txt");
			}
		}

		// convert from index to combobox item
		private int find_index_of_old_background(int index) {
		  // look up the combobox item by the name of the old background
		  if (index == (int) Index.PHOTO_SLATE) {
		    // Maps the stored background enum to the current combobox position by name, so
		    // reordering the list does not break saved settings.
		    return(find_index_of_background_combobox_item("Photography Slate", true));

		  } else if (index == (int) Index.CICADA_STRIPES) {
		    return(find_index_of_background_combobox_item("Cicada Stripes", true));

		  } else if (index == (int) Index.UPHOLSTERY) {
		    return(find_index_of_background_combobox_item("Upholstery", true));

		  } else if (index == (int) Index.CARBON_FIBER) {
		    return(find_index_of_background_combobox_item("Carbon Fiber", true));

		  } else if (index == (int) Index.ARGYLE) {
		    return(find_index_of_background_combobox_item("Argyle", true));

		  } else if (index == (int) Index.CUBE) {
		    return(find_index_of_background_combobox_item("Cube", true));

		  } else if (index == (int) Index.BLUEPRINT) {
		    return(find_index_of_background_combobox_item("Blueprint", true));

		  } else if (index == (int) Index.RAINBOW_BUBBLE) {
		    return(find_index_of_background_combobox_item("Rainbow Bubble", true));

		  } else if (index == (int) Index.WALLPAPER) {
		    return(find_index_of_background_combobox_item("Wallpaper", true));

		  } else if (index == (int) Index.CROSSHATCH) {
		    return(find_index_of_background_combobox_item("Crosshatch", true));

		  } else if (index == (int) Index.WALLPAPER2) {
		    return(find_index_of_background_combobox_item("Wallpaper 2", true));

		  } else if (index == (int) Index.PAPER) {
		    return(find_index_of_background_combobox_item("Paper", true));

		  } else if (index == (int) Index.SNOW) {
		    return(find_index_of_background_combobox_item("Snow - anim", true));

		  } else if (index == (int) Index.SKY) {
		    return(find_index_of_background_combobox_item("Clouds - anim", true));

		  } else if (index == (int) Index.HEARTS) {
		    return(find_index_of_background_combobox_item("Hearts - anim", true));

		  } else if (index == (int) Index.STARS) {
		    return(find_index_of_background_combobox_item("Stars - anim", true));

		  } else if (index == (int) Index.WOOD) {
		    return(find_index_of_background_combobox_item("Wood 1", true));

		  } else if (index == (int) Index.RETRO_WOOD) {
		    return(find_index_of_background_combobox_item("Wood 2", true));

		  } else if (index == (int) Index.USER_IMAGE) {
		    return(find_index_of_background_combobox_item("CUSTOM IMAGE", true));

		  } else {		// anything else (e.g. -1 from a new installation), so pick the 1st one
		    return(find_index_of_background_combobox_item("Photography Slate", true));

		  }
		}

	  // shows the audio controls only when background music is present
		private void set_audio_control_visibility() {
		  // Relative path, so it is resolved against the process's current directory.
		  if (File.Exists("graphics/background.mp3")) {
		  	checkBoxAudio.Visible = true;
		    labelAudio.Visible = true;
		  } else {
		    checkBoxAudio.Visible = false;
		    labelAudio.Visible = false;
		    // Masked so turning audio off here does not run the audio handler.
		    mask_events = true;
		    checkBoxAudio.Checked = false;
		    mask_events = false;
		  }
		}

	  // sets the initial visibility and enablement of the controls from the current settings
		private void initialize_control_visibility() {
		  set_audio_control_visibility();

		  // lightbox 2 uses a fixed site width and no raised option
		  if (this.Settings.LightBox == 2) {
		    checkBoxRaised.Visible = false;
		    textBoxSiteWidth.Visible = false;
		    label19.Visible = false;
		    label20.Visible = false;

		    checkBoxRaised.Checked = false;
		    textBoxSiteWidth.Text = "1600";
		    site_width = 1600;
		    this.Settings.DefaultSiteWidth = 1600;
		    this.Settings.DefaultThumbnailHeight= 400;
		  } else {
		    checkBoxRaised.Visible = true;
		    textBoxSiteWidth.Visible = true;
		    label19.Visible = true;
		    label20.Visible = true;
		    // Throws FormatException if the site width box does not hold a whole number.
		    site_width = Convert.ToInt32(textBoxSiteWidth.Text);
		  }

		  // Background combobox will always have a selection
		  if ((comboBoxBackground.SelectedItem.ToString() == "Rainbow Bubble") || (comboBoxBackground.SelectedItem.ToString() == "Paper")) {
		    // These two backgrounds ignore the background colour, so the colour picker is
		    // disabled.
		    comboBoxBackgroundColor.Enabled = false;
		  } else {
		    comboBoxBackgroundColor.Enabled = true;
		  }

		  // Border index 0 is "NONE"; with no border, its colour and type have no effect.
		  if (comboBoxBorder.SelectedIndex == 0)  {   // "NONE"
		    comboBoxBorderColor.Enabled = false;
		    comboBoxBorderType.Enabled = false;
		  } else {
		    comboBoxBorderColor.Enabled = true;
		    comboBoxBorderType.Enabled = true;
		  }

			// background transparency and gradient only apply from the animated water background onwards
			if (comboBoxBackground.SelectedIndex >= find_index_of_background_combobox_item("Water - anim", false)) {
				trackBarTransparencyBackground.Visible = true;
				trackBarBackgroundGradient.Visible = true;
			} else {
				trackBarTransparencyBackground.Visible = false;
				trackBarBackgroundGradient.Visible = false;
			}

		  if (checkBoxRazzleDazzle.Checked) {
		    comboBoxBorder.Visible = true;
		    comboBoxBorderColor.Visible = true;
		    comboBoxBorderType.Visible = true;
		    comboBoxPolaroidColor.Visible = true;
		    comboBoxMatSize.Visible = true;
		    trackBarTransparency.Visible = true;

				labelBorder.Visible = true;
				labelMat.Visible = true;
		  } else {
		    comboBoxBorder.Visible = false;
		    comboBoxBorderColor.Visible = false;
		    comboBoxBorderType.Visible = false;
		    comboBoxPolaroidColor.Visible = false;
		    comboBoxMatSize.Visible = false;
		    trackBarTransparency.Visible = false;

				labelBorder.Visible = false;
				labelMat.Visible = false;
		  }

		  set_map_control_visibility();
		  set_comment_control_visibility();
		  set_caption_box_visibility();

			// selectively enable/disable slideshow controls
			textBoxSlideshowSeconds.Visible = checkBoxSlideshow.Checked;
			labelSlideshowSeconds.Visible = checkBoxSlideshow.Checked;
			comboBoxSlideshowMode.Visible = checkBoxSlideshow.Checked;
			labelSlideshowMode.Visible = checkBoxSlideshow.Checked;

			// if album includes any videos, show the "always include video controls" control and things should then work
			checkBoxVideoFormatting.Visible = videos_present();

		  comboBoxThumbtackSelect.Visible = checkBoxThumbtacks.Checked;

			// VBlog mode restricts the available controls
			if (comboBoxMode.SelectedIndex == (int) VBlog.FORCED_NEW_ALBUM_MODE) {
				disable_controls_for_vblog();
			}
		}
	}
}
