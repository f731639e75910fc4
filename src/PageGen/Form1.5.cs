/*
 * Keeps the generated album page in step with the form: the map, slideshow and mode controls,
 * file-system change events, and the album history window. Control handlers skip their work while
 * mask_events is true; otherwise they flag unpublished changes through needs_publishing and
 * rebuild the page through reload_index_file_with_new_settings. File watcher events restart a
 * timer, so a burst of changes causes one rebuild when the timer expires.
 * create_maplink_and_combolist builds the static map request from images with GPS data and refills
 * comboBoxMapCenter, whose entries from index 2 on line up with index_of_gps_images_displayed. The
 * album history is held in AlbumList, updated and saved by update_album_log, and shown in an
 * AlbumLog form whose list columns also act as clickable links.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;


namespace PageGen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Owner-draw handler that also shows a tooltip describing the highlighted mode. The
        /// tooltip appears only while the list is dropped down, tracked by mode_dropdown. The text
        /// describes the item being drawn.
        /// </summary>
        private void comboBoxMode_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, for example an empty list, so the method
            // returns before touching Items.
            if (e.Index < 0) return;
            string str = this.comboBoxMode.Items[e.Index].ToString();
            string s = "";
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, str, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Default);
            // Only indices 0 and 1 have descriptions; any other item keeps the empty string in s.
            if (e.Index == 0) s = "Normal photo/video album webpage from a directory of images";
            if (e.Index == 1) s = "Video blog: Adding/deleting videos and changing settings/captions is done interactively \non the published webpage. Videos only. Infinitely extensible.";

            // mode_dropdown is set by comboBoxMode_DropDown and cleared by
            // comboBoxMode_DropDownClosed, so items repainted while the list is closed never raise
            // a tooltip; while open, the tooltip follows whichever item is drawn in the Selected
            // state, placed at that item's bottom-right corner.
            if (mode_dropdown == true)
            {
                if ((e.State & DrawItemState.Selected) > 0) toolTip1.Show(s, comboBoxMode, e.Bounds.Right, e.Bounds.Bottom);
            }
            e.DrawFocusRectangle();
        }   // comboBoxMode_DrawItem

        private void comboBoxMode_DropDownClosed(object sender, EventArgs e)
        {
            // A tooltip shown without a duration stays up until hidden, so closing the list must
            // hide it here.
            this.toolTip1.Hide(comboBoxMode);
            mode_dropdown = false;
        }   // comboBoxMode_DropDownClosed

        private void comboBoxMode_DropDown(object sender, EventArgs e)
        {
            mode_dropdown = true;
        }   // comboBoxMode_DropDown

        /// <summary>
        /// Runs once the debounce timer elapses with no new watcher event, so one rebuild covers a
        /// whole burst of file changes.
        /// </summary>
        private void filesystemwatcher_TimerExpired(Object source, EventArgs e)
        {
            // stop the timer that got us here
            this.timer_filesystemwatcher.Stop();
            // ChangeType holds the enum name of the most recent watcher event; "Created" is
            // reworded as "Added" only for the status bar text.
            if (ChangeType == "Created")
            {
                ChangeType = "Added";
            }
            // The last argument enables the slideshow only when the checkbox is checked and
            // browser_slideshow_displayed is also true.
            reload_index_file_with_new_settings(false, true, false, true, true,(checkBoxSlideshow.Checked == true && browser_slideshow_displayed == true));
            // Update forces the status bar to repaint at once.
            this.statusBar1.Text = "file(s) detected as " + ChangeType + " ... so album updated";
            this.statusBar1.Update();
        }   // filesystemwatcher_TimerExpired

        /// <summary>
        /// Each qualifying event restarts timer_filesystemwatcher, so the rebuild happens only
        /// after the timer runs its full interval with no further event, and ChangeType keeps just
        /// the latest event's kind.
        /// </summary>
        private void fileSystemWatcher1_Changed(object sender, FileSystemEventArgs e)
        {
            // Events are dropped while running is true or when filename_valid rejects the changed
            // path.
            if (!running && filename_valid(e.FullPath))
            {
                // With videos_only set no target directory is needed; otherwise target must be
                // non-empty and exist on disk.
                if (videos_only || (target != null && target != "" && Directory.Exists(target)))
                {
                    ChangeType = Convert.ToString(e.ChangeType);
                    // Stop followed by Start resets the countdown instead of letting an earlier
                    // one finish.
                    timer_filesystemwatcher.Stop();
                    timer_filesystemwatcher.Start();
                }
            }
        }   // fileSystemWatcher1_Changed

        /// <summary>
        /// Renames go through the same filters and debounce as other changes; ChangeType becomes
        /// "Renamed".
        /// </summary>
        private void fileSystemWatcher1_Renamed(object sender, RenamedEventArgs e)
        {
            if (!running && filename_valid(e.FullPath))
            {
                if (videos_only || (target != null && target != "" && Directory.Exists(target)))
                {
                    ChangeType = Convert.ToString(e.ChangeType);
                    timer_filesystemwatcher.Stop();
                    timer_filesystemwatcher.Start();
                }
            }
        }   // fileSystemWatcher1_Renamed


        /// <summary>
        /// Chooses one of three header writers by method and passes the slideshow interval in
        /// milliseconds; a method other than 1, 2 or 3 writes nothing.
        /// </summary>
        unsafe private void write_slideshow_header(_iobuf* file, int method)
        {
            int delta;

            // Method 2 takes one second off the interval: with the text "5", methods 1 and 3 get
            // 5000 ms and method 2 gets 4000 ms.
            if (method == 2) delta = 1; else delta = 0;
            // The value comes straight from textBoxSlideshowSeconds, which
            // textBoxSlideshowSeconds_KeyUp keeps within 1 to 999.
            delta = (Convert.ToInt16(textBoxSlideshowSeconds.Text) - delta) * 1000;
            if (method == 1) write_slideshow_header_1(file, delta);
            if (method == 2) write_slideshow_header_2(file, delta);
            if (method == 3) write_slideshow_header_3(file, delta);
        }   // write_slideshow_header

        private void checkBoxSlideshow_CheckedChanged(object sender, EventArgs e)
        {
            // mask_events is true while code sets controls itself, so programmatic changes neither
            // mark the album unpublished nor trigger a rebuild.
            if (mask_events == false)
            {
                // The seconds box, the mode list and their labels are shown only while the
                // slideshow checkbox is checked.
                this.textBoxSlideshowSeconds.Visible = this.checkBoxSlideshow.Checked;
                this.labelSlideshowSeconds.Visible = this.checkBoxSlideshow.Checked;
                this.comboBoxSlideshowMode.Visible = this.checkBoxSlideshow.Checked;
                this.labelSlideshowMode.Visible = this.checkBoxSlideshow.Checked;
                // browser_slideshow_displayed follows the checkbox here; the timer handler reads
                // it to decide whether rebuilds include the slideshow.
                browser_slideshow_displayed = this.checkBoxSlideshow.Checked;
                needs_publishing(true, "Slideshow changed");
                reload_index_file_with_new_settings(false, true, false, true, false,this.checkBoxSlideshow.Checked);
            }
        }   // checkBoxSlideshow_CheckedChanged

        private void comboBoxSlideshowDuration_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                // Any duration change marks the album unpublished before rebuilding with the
                // slideshow flag on.
                needs_publishing(true, "Slideshow duration changed");
                reload_index_file_with_new_settings(false, true, false, true, false, true);
            }
        }   // comboBoxSlideshowDuration_SelectedIndexChanged

        private void comboBoxSlideShowMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                // The mode chosen here decides which header writer write_slideshow_header uses on
                // the next rebuild.
                needs_publishing(true, "Slideshow mode changed");
                reload_index_file_with_new_settings(false, true, false, true, false, true);
            }
        }   // comboBoxSlideShowMode_SelectedIndexChanged

        private void textBoxSlideshowSeconds_KeyUp(object sender, KeyEventArgs e)
        {
            if (mask_events == false)
            {
                // The album is marked unpublished on every key release, including keys that leave
                // the value unchanged.
                needs_publishing(true, "Slideshow duration changed");
                // Values outside 1 to 999 fall back to 2: "0" and "1500" both become "2", and the
                // box text is rewritten with the clamped number.
                int num = parse_text_into_number(textBoxSlideshowSeconds.Text, 2);
                if (num <= 0 || num > 999) num = 2;
                textBoxSlideshowSeconds.Text = Convert.ToString(num);
                // Only Return triggers a rebuild; other keys just normalise the text, and
                // suppressing the key stops Return from reaching the control.
                if (e.KeyCode == Keys.Return)
                {
                    e.SuppressKeyPress = true; // eat the keystroke
                    e.Handled = true;
                    reload_index_file_with_new_settings(false, true, false, true, false, true);
                }
            }
        }   // textBoxSlideshowSeconds_KeyUp


        private void comboBoxSlideshowMode_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is nothing to draw, so return before reading Items.
            if (e.Index < 0) return;
            string str = this.comboBoxSlideshowMode.Items[e.Index].ToString();
            string s = "";
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, str, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Default);
            // The description is chosen by the first digit found in the item text, tested in the
            // order 1, 2, 3; an item with none of them gets an empty tooltip.
            if (str.Contains("1")) s = "Standard slideshow";
            else if (str.Contains("2")) s = "Large, with thumbnail index";
            else if (str.Contains("3")) s = "Full screen";
          
            // slideshow_dropdown limits the tooltip to while this list is open, mirroring the mode
            // list's handling.
            if (slideshow_dropdown==true)
            {
                if ((e.State & DrawItemState.Selected) > 0) toolTip1.Show(s, comboBoxSlideshowMode, e.Bounds.Right, e.Bounds.Bottom);
            }
            e.DrawFocusRectangle();
        }   // comboBoxSlideshowMode_DrawItem

        private void comboBoxSlideshowMode_DropDown(object sender, EventArgs e)
        {
            slideshow_dropdown = true;
        }   // comboBoxSlideshowMode_DropDown

        private void comboBoxSlideshowMode_DropDownClosed(object sender, EventArgs e)
        {
            // Hide the tooltip first so it does not stay over the closed list.
            this.toolTip1.Hide(comboBoxSlideshowMode);
            slideshow_dropdown = false;
        }   // comboBoxSlideshowMode_DropDownClosed






        /// <summary>
        /// Shows or hides all the map settings controls together, following checkBoxMap.
        /// </summary>
        private void set_map_control_visibility()
        {
            // Events are masked while the controls change, and mask_events ends as false whatever
            // it was on entry, so a caller that needs masking afterwards must set it again.
            mask_events = true;
            if (this.checkBoxMap.Checked == true)
            {
                this.comboBoxMapType.Visible = true;
                this.numericUpDownMapZoom.Visible = true;
                this.comboBoxMapCenter.Visible = true;
                this.label14.Visible = true;
                this.label15.Visible = true;
                this.pictureBoxPlacemark.Visible = true;
                this.comboBoxPlacemarkDistance.Visible = true;
                this.labelMap.Visible = true;
            }
            else
            {
                this.comboBoxMapType.Visible = false;
                this.numericUpDownMapZoom.Visible = false;
                this.comboBoxMapCenter.Visible = false;
                this.label14.Visible = false;
                this.label15.Visible = false;
                this.pictureBoxPlacemark.Visible = false;
                this.comboBoxPlacemarkDistance.Visible = false;
                this.labelMap.Visible = false;
            }
            mask_events = false;
        }   // set_map_control_visibility

        private void checkBoxMapIcons_CheckedChanged(object sender, EventArgs e)
        {
            // Only user changes act here; set_map_control_visibility runs before the rebuild so
            // the controls match the checkbox.
            if (mask_events == false)
            {
                // no need to enable anything, at least nothing UI related
                // just need to regenerate the album page
                set_map_control_visibility();
                needs_publishing(true, "Map enable changed");
                reload_index_file_with_new_settings(false, true, false, true, true,false);
            }
        }   // checkBoxMapIcons_CheckedChanged

        private void checkBoxMap_CheckedChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                // The album is marked unpublished first, then the visibility and enablement of the
                // map controls are updated before the page is rebuilt.
                needs_publishing(true, "Map enable changed");
                set_map_control_visibility();

                // Enables the map controls that depend on the map being on.
                set_map_controls_enablement(true);
                // no need to enable anything, at least nothing UI related
                // just need to regenerate the album page
                reload_index_file_with_new_settings(false, true, false, true, this.checkBoxMap.Checked,false);
            }
        }   // checkBoxMap_CheckedChanged

        private void numericUpDownMapZoom_ValueChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                // Every zoom change rebuilds at once; create_maplink_and_combolist reads the zoom
                // value during that rebuild.
                needs_publishing(true, "Map zoom changed");
                reload_index_file_with_new_settings(false, true, false, true , true,false);
            }
        }   // numericUpDownMapZoom_ValueChanged

        private void comboBoxMapType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                // comboBoxMapType.Text is copied into the maptype parameter of the map request on
                // the rebuild.
                needs_publishing(true, "Map type changed");
                reload_index_file_with_new_settings(false, true, false, true, true,false);
            }
        }   // comboBoxMapType_SelectedIndexChanged

        private void comboBoxMapCenter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                // The selected centre index is read back by create_maplink_and_combolist, which
                // rebuilds this same list while keeping the selection.
                needs_publishing(true, "Map center changed");
                reload_index_file_with_new_settings(false, true, false, true, true,false);
            }
        }   // comboBoxMapCenter_SelectedIndexChanged

        private void comboBoxPlacemarkDistance_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mask_events == false)
            {
                needs_publishing(true, "Placemark distance changed");
                // The fifth argument follows checkBoxMap, so the page is rebuilt with the map only
                // when it is enabled.
                reload_index_file_with_new_settings(false, true, false, true, this.checkBoxMap.Checked, false);
            }
        }   // comboBoxPlacemarkDistance_SelectedIndexChanged

        /// <summary>
        /// Turns a comboBoxPlacemarkDistance index into a distance threshold in feet, as the inline
        /// comments show, where 5280 is one mile; any other index, including -1 when nothing is
        /// selected, gives 20.
        /// </summary>
        private int parse_distance(int index)
        {
            switch (index)
            {
                case 0: return 10;
                case 1: return 20;
                case 2: return 30;
                case 3: return 40;
                case 4: return 50;
                case 5: return 100;
                case 6: return 200;
                case 7: return 500;
                case 8: return 1000;

                case 9: return 2000;
                case 10: return 5280;
                // ft; 1 mile
                case 11: return 10560;
                // ft; 2 miles
                case 12: return 26400;
                // ft; 5
                case 13: return 52800;
                // ft; 10
                case 14: return 105600;
                // ft; 20
                case 15: return 264000;
                case 16: return 528000;
                // ft; 100 miles
                default: return 20;
            }
        }   // parse_distance



        private double Radians(double x)
        {
            // Degrees to radians: 180 becomes pi.
            return x * Math.PI / 180;
        }   // Radians


        /// <summary>
        /// Haversine great-circle distance in feet between two points, compared with the selected
        /// placemark threshold; for example two points one degree of latitude apart give about
        /// 364,800 ft, well above every threshold in parse_distance.
        /// </summary>
        private bool large_enough_distance(double lat1, double lon1, double lat2, double lon2)
        {
            double lon_radians = Radians(lon2 - lon1);
            double lat_diff_radians = Radians(lat2 - lat1);
            double t = Math.Cos(Radians(lat1)) * Math.Cos(Radians(lat2));
            // a holds the longitude term scaled by the cosines of both latitudes, and c adds the
            // latitude term, giving the haversine of the central angle.
            double a = Math.Pow(Math.Sin(lon_radians * 0.5), 2) * t;
            double c = Math.Pow(Math.Sin(lat_diff_radians * 0.5), 2) + a;
            // The central angle is 2·atan2(√c, √(1−c)); times 6371 km Earth radius and 3280.84 ft
            // per km gives feet.
            double dist = (Math.Atan2(Math.Sqrt(c), Math.Sqrt(1 - c)) * 2) * 6371 * 3280.84;
            // The test is strictly greater than, so a point exactly at the threshold does not
            // count as far enough.
            if (dist > parse_distance(comboBoxPlacemarkDistance.SelectedIndex))
            {
                return true;
            }
            else return false;
        }   // large_enough_distance

        /// <summary>
        /// Keeps the first two fixed entries of comboBoxMapCenter and drops every per-point entry,
        /// then selects entry 1.
        /// </summary>
        private void reset_comboBoxMapCenter()
        {
            string s1 = comboBoxMapCenter.Items[0].ToString();
            string s2 = comboBoxMapCenter.Items[1].ToString();
            comboBoxMapCenter.Items.Clear();
            comboBoxMapCenter.Items.AddRange(new Object[] {s1, s2});
            // The previous mask is saved and restored so setting SelectedIndex does not fire the
            // centre handler and start a nested rebuild.
            bool mask = mask_events;
            mask_events = true;
            comboBoxMapCenter.SelectedIndex = 1;
            mask_events = mask;
        }   // reset_comboBoxMapCenter


        /// <summary>
        /// Builds the static map URL with one labelled marker per chosen GPS image and refills
        /// comboBoxMapCenter with a "Point" entry per marker. chars supplies the labels, one per
        /// marker, so its length caps the marker count. default_image_to_center_map_around is used
        /// only when the computed centre falls outside the valid coordinate range.
        /// </summary>
        private string create_maplink_and_combolist(int default_image_to_center_map_around, string chars)
        {
            int min_char = 0;
            int max_char = 25;
            int char_index, char_pos;
            double lat1, long1;
            int char_code_to_display;
            string polylines, markers;
            double center_lat, center_long;
            double min_lat, min_long, max_lat, max_long;
            int LEFT;
            int zoom;

            // Sentinels lie outside valid coordinates so the first eligible image sets the box;
            // with no eligible image the midpoint works out to (0, 0).
            max_lat = -100;
            max_long = -200;
            min_lat = 100;
            min_long = 200;
            polylines = "";
            lat1 = 0;
            long1 = 0;
            char_code_to_display = 0;
            // min_char and max_char double as zoom bounds: zoom must lie strictly between 0 and
            // 25, so 0 or 25 fall back to 15.
            if ((double)this.numericUpDownMapZoom.Value > min_char && (double)this.numericUpDownMapZoom.Value < max_char) zoom = (int)this.numericUpDownMapZoom.Value; else zoom = 15;
            // The map is 80% of site_width wide and 512 high.
            LEFT = (int)(site_width * 0.8);

            // The counter and index list are rebuilt from scratch on each call, along with each
            // image's gps_being_displayed flag.
            images_with_gps_that_are_displayed = 0;

            // The selection is read before the reset below forces it to 1, so it can be restored
            // after the list is refilled.
            char_index = this.comboBoxMapCenter.SelectedIndex;

            this.reset_comboBoxMapCenter();
            index_of_gps_images_displayed.Clear();
            for (int current = 0; current < GroupStats.total_images; current++)
            {
                // An image counts only if it has GPS, is not excluded, a label is still free and
                // the marker string is under 1700 characters; all such images widen the bounding
                // box even when they get no marker.
                if (ImageList[current].gps_present == true && (char_code_to_display<chars.Length) && polylines.Length <1700 && ImageList[current].excluded==false)
                {
                    if (ImageList[current].gps_lat < min_lat) min_lat = ImageList[current].gps_lat;
                    if (ImageList[current].gps_long < min_long) min_long = ImageList[current].gps_long;
                    if (ImageList[current].gps_lat > max_lat) max_lat = ImageList[current].gps_lat;
                    if (ImageList[current].gps_long > max_long) max_long = ImageList[current].gps_long;
                    // The loop condition already keeps char_code_to_display below chars.Length, so
                    // char_pos equals it here.
                    char_pos = (char_code_to_display < chars.Length) ? char_code_to_display : 0;
                    char_code_to_display = char_pos;
                    // With fewer than 36 GPS images every eligible image gets a marker; otherwise
                    // an image needs to be beyond the threshold from the last marked one, and the
                    // first is measured from (0, 0).
                    if (GroupStats.total_images_with_gps < 36 || large_enough_distance(lat1, long1, ImageList[current].gps_lat, ImageList[current].gps_long) == true)
                    {
                        lat1 = ImageList[current].gps_lat;
                        long1 = ImageList[current].gps_long;
                        // Each marker carries its label letter and latitude,longitude.
                        polylines = polylines + "&markers=|label:" + chars[char_pos] + "|" + ImageList[current].gps_lat + "," + ImageList[current].gps_long;
                        images_with_gps_that_are_displayed = images_with_gps_that_are_displayed + 1;
                        comboBoxMapCenter.Items.Add("Point " + chars[char_pos]);
                        // The list and the combo stay aligned: combo entry k, from 2 upward, is
                        // the image at index_of_gps_images_displayed[k - 2].
                        index_of_gps_images_displayed.Add(current);
                        ImageList[current].gps_being_displayed = true;
                        // Only marked images advance the label, so labels run in order without
                        // gaps.
                        char_code_to_display = char_pos + 1;
                    }
                    else
                    {
                        ImageList[current].gps_being_displayed = false;
                    }
                }
            }


            // Restore the earlier selection if it still exists after the refill, else fall back to
            // entry 1, with events masked as in reset_comboBoxMapCenter.
            bool mask = mask_events;
            mask_events = true;
            if (char_index < this.comboBoxMapCenter.Items.Count)
                this.comboBoxMapCenter.SelectedIndex = char_index;
            else
            {
                this.comboBoxMapCenter.SelectedIndex = 1;
            }
            mask_events = mask;
            // Centre of the bounding box: latitudes 10 and 20 give 15.
            center_lat = ((max_lat - min_lat) * 0.5) + min_lat;
            center_long = ((max_long - min_long) * 0.5) + min_long;

            // Entry 1 snaps the centre to the image closest to the box centre.
            if (comboBoxMapCenter.SelectedIndex == 1)
            {
                int iii = find_nearest_point_to_center(center_lat, center_long);
                center_lat = ImageList[iii].gps_lat;
                center_long = ImageList[iii].gps_long;
            }

            // With labels "ABC", choosing "Point B" (entry 3) centres on
            // index_of_gps_images_displayed[1], the second marked image.
            if (comboBoxMapCenter.SelectedIndex > 1)
            {
                center_lat = ImageList[index_of_gps_images_displayed[comboBoxMapCenter.SelectedIndex - 2]].gps_lat;
                center_long = ImageList[index_of_gps_images_displayed[comboBoxMapCenter.SelectedIndex - 2]].gps_long;
            }

            double lat_to_center_on, long_to_center_on;
            // Each coordinate falls back to the default image separately when outside the open
            // ranges (−90, 90) and (−180, 180).
            if (center_lat < 90 && center_lat > -90)
            {
                lat_to_center_on = center_lat;
            }
            else
            {
                lat_to_center_on = ImageList[default_image_to_center_map_around].gps_lat;
            }
            if (center_long < 180 && center_long > -180)
            {
                long_to_center_on = center_long;
            }
            else
            {
                long_to_center_on = ImageList[default_image_to_center_map_around].gps_long;
            }

            // The request combines centre, zoom, scale 2, size, map type and the marker parameters
            // built above.
            string linkmaptemp = "https://maps.googleapis.com/maps/api/staticmap?center=" + lat_to_center_on + "," + long_to_center_on + "&zoom=" + zoom + "&scale=2&size=" + LEFT + "x" + 512 + "&maptype=" + this.comboBoxMapType.Text + polylines + "&key=YOUR_GOOGLE_MAPS_API_KEY";
            return (linkmaptemp);
        }   // create_maplink_and_combolist

        /// <summary>
        /// Returns the image nearest to a point, using flat distance in degrees over every image
        /// index below total_images.
        /// </summary>
        private int find_nearest_point_to_center(double center_lat, double center_long)
        {
            int total = GroupStats.total_images;
            // Starts at UInt16.MaxValue, which is returned unchanged when total_images is zero.
            int index = UInt16.MaxValue;

            // Any real gap in degrees is far below 65535, so the first image always replaces the
            // start value.
            double length = UInt16.MaxValue;
            for (int iii = 0; iii<total; iii++)
            {
                double dist_to_center, xdist, ydist;
                ydist = center_lat - ImageList[iii].gps_lat;
                xdist = center_long - ImageList[iii].gps_long;
                dist_to_center = Math.Sqrt(xdist * xdist + ydist * ydist);
                // Strict comparison keeps the earliest image on ties.
                if (dist_to_center < length)
                {
                    index = iii;
                    length = dist_to_center;
                }
            }
            return index;
        }   // find_nearest_point_to_center

        private void buttonAlbumLog_Click(object sender, EventArgs e)
        {
            // The list is reloaded before showing, so the window reflects the saved history.
            retrieve_album_list();
            display_album_log();
        }   // buttonAlbumLog_Click

        private void AlbumLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing albumlogopen makes the next display_album_log create a new form, and the
            // saved size is applied to it.
            this.albumlogopen = false;
            history_form_width = this.albumlogform.Width;
            history_form_height = this.albumlogform.Height;
        }   // AlbumLog_FormClosed

        /// <summary>
        /// Records the album at new_album_path as the newest history entry and saves the list.
        /// </summary>
        private void update_album_log(string new_album_path)
        {
            retrieve_album_list();
            if (AlbumList.Count > 0)
            {
                for (int i = 0; i < AlbumList.Count; i++)
                {
                    // Entries for the same directory are removed so the fresh record can take
                    // their place at the end.
                    if (new_album_path == AlbumList[i].AlbumDirectory)
                    {
                        AlbumList.RemoveAt(i);
                    }
                }
            }
            AlbumLogDescriptor NewLogItem = new AlbumLogDescriptor();
            NewLogItem.AlbumDirectory = new_album_path;
            NewLogItem.AlbumName = get_album_name(new_album_path);
            // LastModified is the current local time as text.
            NewLogItem.LastModified = Convert.ToString(System.DateTime.Now);
            NewLogItem.StillExists = Directory.Exists(new_album_path);

            System.DateTime def = new DateTime(2000, 1, 1, 0, 0, 0);
            string s;
            // The DateTime built above stands for "never published", shown as "?".
            if (published_website_datetime != def)
            {
                s = Convert.ToString(published_website_datetime);
            }
            else
            {
                s = "?";
            }
            NewLogItem.LastPublished = s;

            string c;
            // An empty URL is also shown as "?".
            if (published_website_url != "")
            {
                c = published_website_url;
            }
            else
            {
                c="?";
            }
            NewLogItem.PublishedURL = c;
            NewLogItem.images = GroupStats.total_images;
            NewLogItem.videos = count_video_files(comboBoxVideos.Text);

            NewLogItem.title_page = GroupStats.title_page;
            NewLogItem.needs_publishing = unpublished_changes;
            // Only when the URL or publish date is unknown, and the log file exists, is recovery
            // tried; it returns the URL and fills LastPublished through ref.
            if (NewLogItem.PublishedURL == "" || NewLogItem.PublishedURL == "?" || NewLogItem.LastPublished == "" || NewLogItem.LastPublished == "?")
            {
                string DIR_SEP = "\\";
                // The log file sits in the application's folder under the user's ApplicationData.
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + DIR_SEP + "PhotoPageGen" + DIR_SEP + "ftp_log.txt";

                if (System.IO.File.Exists(path))
                {
                    NewLogItem.PublishedURL = try_to_recover_publish_data(NewLogItem.AlbumName, ref NewLogItem.LastPublished);
                }
            }


            // New entries go at the end, so the list runs oldest to newest; past 1000 entries the
            // oldest, at index 0, is dropped.
            AlbumList.Add(NewLogItem);
            if (AlbumList.Count > 1000) AlbumList.RemoveAt(0);
            save_album_list();
        }   // update_album_log

        // list data structure:
        // last folder loaded, album name, album directory on local system, date last published, published URL
        //

        // AlbumLogDescriptor: [LastModified], [AlbumName], [AlbumDirectory]
        //                     [LastPublished], [PublishedURL], [StillExists]
        //                     [images], [videos], [title_page]

        // unpublished_changes

        private void display_album_log()
        {
            // Shows AlbumList in the AlbumLog window, newest first, creating and sizing the window
            // on first use or refilling it if already open.
            ListViewItem item;
            // ListView.Clear removes columns as well as items, so the columns are added again
            // below on every call.
            if (this.albumlogopen)
            {
                if (albumlogform.WindowState == FormWindowState.Minimized) albumlogform.WindowState = FormWindowState.Normal;
                albumlogform.Activate();
                albumlogform.listView1.Clear();
            }
            else
            {
                // Handlers are attached once per new form, which avoids duplicates when the open
                // form is only refilled.
                this.albumlogform = new AlbumLog();
                this.albumlogform.FormClosed += new FormClosedEventHandler(AlbumLog_FormClosed);
                albumlogform.listView1.MouseMove += new MouseEventHandler(listView1_MouseMove);
                albumlogform.listView1.MouseUp += new MouseEventHandler(this.listView1_MouseUp);
            }

            Font textfont = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)));

            // BeginUpdate is paired with EndUpdate in both branches at the end.
            albumlogform.listView1.BeginUpdate();
            this.albumlogform.listView1.View = View.Details;

            // Nine columns: icon, modified, album, image count, video count, directory, exists
            // flag, published date, website; listView1_MouseUp relies on these indices.
            this.albumlogform.listView1.Columns.Add("", 20, HorizontalAlignment.Center);
            this.albumlogform.listView1.Columns.Add("Last loaded/modified", 135, HorizontalAlignment.Center);
            this.albumlogform.listView1.Columns.Add("Album", 150, HorizontalAlignment.Center);
            this.albumlogform.listView1.Columns.Add("", 30, HorizontalAlignment.Center);
            this.albumlogform.listView1.Columns.Add("", 30, HorizontalAlignment.Center);
            this.albumlogform.listView1.Columns.Add("Directory on your PC", 350, HorizontalAlignment.Left);
            this.albumlogform.listView1.Columns.Add("Exists?", 55, HorizontalAlignment.Center);
            this.albumlogform.listView1.Columns.Add("Last Published", 135, HorizontalAlignment.Left);
            this.albumlogform.listView1.Columns.Add("Website", 800, HorizontalAlignment.Left);

            // Columns 3 and 4 show header icons instead of text.
            albumlogform.listView1.Columns[3].ImageIndex = 0;
            albumlogform.listView1.Columns[4].ImageIndex = 1;

            Font font14 = new System.Drawing.Font("Microsoft Sans Serif", 9, FontStyle.Underline);

            // Iterating backwards puts the newest entry at the top.
            for (int ii = AlbumList.Count - 1; ii >= 0; ii--)
            {
                item = new ListViewItem();
                // Without this, the per-subitem colours and fonts below would be ignored.
                item.UseItemStyleForSubItems = false;
                item.ImageIndex = -1;
                item.SubItems.Add(AlbumList[ii].LastModified);
                item.SubItems.Add(AlbumList[ii].AlbumName);
                string text;
                // Zero counts are left blank rather than shown as 0.
                if (AlbumList[ii].images > 0)
                    text = Convert.ToString(AlbumList[ii].images);
                else
                    text="";
                item.SubItems.Add(text);
                if (AlbumList[ii].videos > 0)
                    text = Convert.ToString(AlbumList[ii].videos);
                else
                    text = "";
                item.SubItems.Add(text);
                item.SubItems.Add(AlbumList[ii].AlbumDirectory);
                if (AlbumList[ii].StillExists)
                    text = "Y";
                else
                    text = "N";
                item.SubItems.Add(text);
                item.SubItems.Add(AlbumList[ii].LastPublished);
                item.SubItems.Add(AlbumList[ii].PublishedURL);
                // Dark background and khaki text on all nine cells before links are recoloured
                // below.
                for (int jjjjj = 0; jjjjj < item.SubItems.Count; jjjjj++)
                {
                    item.SubItems[jjjjj].BackColor = ColorTranslator.FromHtml("#323232");
                    item.SubItems[jjjjj].ForeColor = Color.DarkKhaki;
                }

                // The status icon appears only with a known website: 2 when no changes are
                // pending, 3 otherwise.
                if (item.SubItems[8].Text != "" && item.SubItems[8].Text != "?")
                {
                    // displays been_published_recently (green checkmark) and needs_publishing (red sign) icons
                    item.ImageIndex = (AlbumList[ii].needs_publishing == false) ? 2 : 3;
                }

                // Title-page albums get an underlined album name.
                if (AlbumList[ii].title_page == true)
                {
                    item.SubItems[2].Font = font14;

                }
                // Name and directory are styled as links only when the directory still exists.
                if (AlbumList[ii].StillExists == true)
                {
                    item.SubItems[2].ForeColor = (item.SubItems[2].Text != "?") ? Color.CornflowerBlue : item.SubItems[2].ForeColor;
                    item.SubItems[5].ForeColor = (item.SubItems[5].Text != "?") ? Color.CornflowerBlue : item.SubItems[5].ForeColor;
                    item.SubItems[5].Font = (item.SubItems[5].Text != "?") ? textfont : item.SubItems[5].Font;
                }

                // A known website is styled as a link whether or not the directory exists.
                item.SubItems[8].ForeColor = (item.SubItems[8].Text != "?") ? Color.CornflowerBlue : item.SubItems[8].ForeColor;
                item.SubItems[8].Font = (item.SubItems[8].Text != "?") ? textfont : item.SubItems[8].Font;

                albumlogform.listView1.Items.Add(item);
            }
            // Sizing and placement happen only on first display; a refilled open window keeps its
            // current size.
            if (this.albumlogopen == false)
            {
                int width = 0;

                // Width of the first five columns: 20 + 135 + 150 + 30 + 30 = 365.
                for (int i = 0; i < 5; i++)
                {
                    width = albumlogform.listView1.Columns[i].Width + width;
                }

                int padding = 25;
                // Padding grows from 25 to 45 when the rows plus one for the header are taller
                // than the client area.
                if (albumlogform.listView1.Items.Count > 0)
                {
                    Size size1 = albumlogform.listView1.ClientSize;
                    Rectangle rect1 = albumlogform.listView1.Items[0].Bounds;
                    int total_height = rect1.Height * (albumlogform.listView1.Items.Count + 1);
                    if (size1.Height < total_height)
                    {
                        padding = 45;
                    }
                    else
                    {
                        padding = 25;
                    }
                }

                // With 365 the minimum width becomes 390 or 410, and the minimum height is the
                // main form's height.
                if (width > 300)
                {
                    Size size1 = this.Size;
                    Size size3 = new Size(padding + width, size1.Height);
                    albumlogform.MinimumSize = size3;
                }

                // The saved width is used only if it exceeds the column width plus 100, 465 here;
                // otherwise the minimum width is used.
                int new_width = this.history_form_width;
                if (new_width > width + 100)
                {
                    albumlogform.Width = new_width;
                }
                else
                {
                    albumlogform.Width = albumlogform.MinimumSize.Width;
                }
                albumlogform.Height = history_form_height;

                // The window is placed just left of the main form, level with its top.
                System.Drawing.Point loc = new Point(this.Location.X - albumlogform.Width, this.Location.Y);
                albumlogform.Location = loc;
                albumlogform.listView1.EndUpdate();
                albumlogform.Show();
            }
            else
            {

                albumlogform.listView1.EndUpdate();
            }
            this.albumlogopen = true;
        }   // display_album_log

        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            Point loc = e.Location;

            var s = albumlogform.listView1.HitTest(loc);

            // Column 5 holds the local album directory; a click opens it in Explorer.
            if (s.SubItem != null && s.SubItem == s.Item.SubItems[5])
            {
                // subitem 5 is the album directory

                if (s.SubItem.Text != "")
                {
                    // "N" in the exists column gives an error and stops without loading the album.
                    if (s.Item.SubItems[6].Text == "N")
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("{0}" + "\n\n" + "Directory not found" + "\n", s.Item.SubItems[5].Text), "ERROR...");
                        return;
                    }
                    else
                    {
                        // A failure to start Explorer is reported in a message box instead of
                        // being thrown.
                        try
                        {
                            System.Diagnostics.Process.Start("explorer.exe", s.SubItem.Text);
                        }
                        catch (System.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format("Could not open explorer to show the directory {0} Error: {1}", s.SubItem.Text, ex.Message));
                        }
                    }
                }

            }

            // Clicks on columns 1 to 5 load the album, so a click on an existing directory both
            // opens Explorer and loads it.
            if (s.SubItem != null)
            {
                //subitems 1, 2, 3, 4, 5 cause the album to get loaded

                if (s.SubItem == s.Item.SubItems[1] || s.SubItem == s.Item.SubItems[2] || s.SubItem == s.Item.SubItems[3] || s.SubItem == s.Item.SubItems[4] || s.SubItem == s.Item.SubItems[5])
                {
                    // "?" cells do nothing; the missing-directory check repeats because this path
                    // is also reached from columns 1 to 4.
                    if (s.SubItem.Text != "?")
                    {
                        if (s.Item.SubItems[6].Text == "N")
                            System.Windows.Forms.MessageBox.Show(string.Format("{0}" + "\n\n" + "Directory not found" + "\n", s.Item.SubItems[5].Text), "ERROR...");
                        else
                            open_new_project(s.Item.SubItems[5].Text);
                    }
                }
            }
            // Column 8 holds the website; a click opens it unless it is "?".
            if (s.SubItem != null && s.SubItem == s.Item.SubItems[8] && s.SubItem.Text != "?")
            {
                // subitem 8 is the website - pressing on the link should open up a browser there
                string address;
                if (s.SubItem.Text.StartsWith("http"))
                {
                    address = s.SubItem.Text;
                }
                else
                {
                    address = "http://" + s.SubItem.Text;
                }
                {
                    // The address is parsed by Uri and passed to Process.Start as its string form.
                    System.Diagnostics.Process.Start((new Uri(address)).ToString());
                }
            }
        }   // listView1_MouseUp

    }   // Form1 : Form
}   // PageGen
