/*
 * Builds a photo gallery in the folder named by target: Regenerate checks the folder, scans its
 * images, creates the small, medium and graphics subfolders and copies in support files chosen by
 * the feature checkboxes. It then writes the main and slideshow pages and processes each image
 * while a progress bar and status bar advance. The running flag is shared state: while the loop
 * pumps messages, a second click reaches Regenerate again, clears running, and the loop stops
 * after its current image. The remaining helpers count and test image files, format byte counts,
 * step the thumbnail scale and derive border and mat sizes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace PageGen
{
	public partial class Form1 : System.Windows.Forms.Form
	{

/// <summary>
/// The filename may carry a subfolder such as dist\photoswipe.css, and the same relative path is
/// then used under graphics, so that subfolder must already exist there.
/// </summary>
protected void copy_from_install_dir_to_graphics(string filename)
{
	// CodeBase is a file: URI; its LocalPath is the plain local path (URI escapes such as %20
	// decoded) on Windows and under Mono alike.
	string installdir = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath)+@"\";

	// installdir already ends in a backslash, so the filename is appended directly; an install
	// folder App gives App\map.png.
	string source = installdir+filename;

	copy_file_to_graphics_dir(filename, source);
}


/// <summary>
/// The copy goes to target\graphics\dest_filename, and only when the source exists and the
/// destination is absent or older. A missing source is skipped without notice.
/// </summary>
protected void copy_file_to_graphics_dir(string dest_filename, string source_path)
{
	string dest;
	System.Exception exception = null;

	string sep = "\\";
	dest = target+"\\"+"graphics" + sep + dest_filename;
	// Only graphics itself is created here; deeper folders such as dist are created by the caller
	// before copying into them.
	if (System.IO.Directory.Exists(target+"\\"+ "graphics" )==false) 
	{
		System.IO.Directory.CreateDirectory(target+"\\"+"graphics");
	}

	try 
	{
		if (File.Exists(source_path))
		{
			if (File.Exists(dest))
			{
				// A destination that is as new as the source or newer is kept, so a same-time
				// repeat request for a file does nothing.
				if(File.GetLastWriteTime(source_path) > File.GetLastWriteTime(dest))
					File.Copy(source_path, dest, true);//overwrites existing file
			} else
				File.Copy(source_path, dest, true);//overwrites existing file
		}
	} 
	catch (Exception e) 
	{
			exception = e;
			// Failures are not rethrown; the message shows on the status bar and the caller goes
			// on with its next file.
			statusBar1.Text = string.Format("Trouble copying file...{0}",exception.Message); statusBar1.Update();
	}
}



/// <summary>
/// Each enabled feature adds its set of files, so some files (support.php, ppg.js, signinicon.png)
/// can be requested more than once in one pass. A repeat either is skipped by the timestamp check
/// or copies the same file again.
/// </summary>
protected void create_graphics_dir_if_needed( string currentDir, string new_graphics_dir_name)
{
	string sep = "\\";

	// Admin.txt is taken from the per-user application data folder rather than the install folder,
	// and is copied only if it exists there.
	copy_file_to_graphics_dir("Admin.txt", Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)+sep+"PhotoPageGen" +  sep+ "Admin.txt" );
		
	copy_from_install_dir_to_graphics("map.png");
		copy_from_install_dir_to_graphics("map2.png");
		
	copy_from_install_dir_to_graphics("lightbox-plus-jquery.min.js");
	
	if (checkBoxSubscribed.Checked)
	{
		copy_from_install_dir_to_graphics("notifier.php");
		copy_from_install_dir_to_graphics("notifier_check_if_subscribed.php");
		copy_from_install_dir_to_graphics("subscribed.png");
		copy_from_install_dir_to_graphics("ppg.js");
		copy_from_install_dir_to_graphics("support.php");
	}
	
	if (checkBoxDownload.Checked)
	{
		copy_from_install_dir_to_graphics("download.png");
		// LightBox value 2 is the Photoswipe case (see the check further down), and downloads
		// under it also need ppg.js.
		if (Settings.LightBox == 2)
			copy_from_install_dir_to_graphics("ppg.js");		
	}
		
		
	if (checkBoxLikes.Checked)
	{
		copy_from_install_dir_to_graphics("likes.php");
		copy_from_install_dir_to_graphics("support.php");
			copy_from_install_dir_to_graphics("heart.png");
		copy_from_install_dir_to_graphics("heart_red.png");
			copy_from_install_dir_to_graphics("heart_green.png");
		copy_from_install_dir_to_graphics("star.png");
		copy_from_install_dir_to_graphics("funny.png");
		copy_from_install_dir_to_graphics("champion.png");
		copy_from_install_dir_to_graphics("wtf.png");
		copy_from_install_dir_to_graphics("sad.png");
	}
	
	// Any nonzero LightBox value, for lightbox or Photoswipe, needs these viewer images and the
	// stylesheet unless only videos were found.
	if( Settings.LightBox>0 && videos_only==false) // lightbox or photoswipe
	{
		copy_from_install_dir_to_graphics("close.png");		
			copy_from_install_dir_to_graphics("lightbox.css");
			copy_from_install_dir_to_graphics("loading.gif");
		copy_from_install_dir_to_graphics("next.png");
		copy_from_install_dir_to_graphics("prev.png");
	}
		
	if (checkBoxSlideshow.Checked && !videos_only)
	{
		copy_from_install_dir_to_graphics( "slideshow.css");	
		copy_from_install_dir_to_graphics("sss.min.js");
		copy_from_install_dir_to_graphics("jssor.slider-27.1.0.min.js");
		copy_from_install_dir_to_graphics("spin.svg");
	}
	
	if (checkBoxComments.Checked)
	{
		copy_from_install_dir_to_graphics("comment.php");
		copy_from_install_dir_to_graphics("support.php");
		copy_from_install_dir_to_graphics("signinicon.png");
			 copy_from_install_dir_to_graphics("comment_small.png");
	}

	// Index 1 of comboBoxMode is dynamic mode. Note that Regenerate resets it to 0 before calling
	// this method, so this condition and the block below only see index 1 when called from
	// elsewhere.
	if (checkBoxComments.Checked || checkBoxLikes.Checked || comboBoxMode.SelectedIndex==1 || checkBoxSubscribed.Checked)
	{		  
		copy_from_install_dir_to_graphics("signinicon.png");
		copy_from_install_dir_to_graphics("ppg.js"); // js must always be included in these cases...
		copy_from_install_dir_to_graphics("login.php");		
		copy_from_install_dir_to_graphics("router.php"); // runs index.html as PHP under php -S; .htaccess does it for Apache
		// The destination name "..\.htaccess" climbs out of graphics, so the file lands in target
		// beside the pages. It is passed directly because its source and destination names differ.
		copy_file_to_graphics_dir(".." + sep + ".htaccess", System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath) + sep + ".htaccess");
		copy_from_install_dir_to_graphics("log_js_event.php");
		copy_from_install_dir_to_graphics("getAdmin.php");
		copy_from_install_dir_to_graphics("display_log.php");
		copy_from_install_dir_to_graphics("display_other_logs.php");
	}
	
	// live updater
	if(comboBoxMode.SelectedIndex==1) // dynamic mode
	{
		copy_from_install_dir_to_graphics("dnd.css");
		copy_from_install_dir_to_graphics("dnd.js");		
		copy_from_install_dir_to_graphics("dnd.php");
		copy_from_install_dir_to_graphics("dnd_openpage.php");		
		copy_from_install_dir_to_graphics("settings_write.php");
	}
		
	// The dist and default-skin folders are created first, since copy_file_to_graphics_dir only
	// makes graphics itself.
	if (this.Settings.LightBox == 2 && videos_only==false && comboBoxMode.Text.Contains("Video")==false) // Photoswipe
	{		
		if (System.IO.Directory.Exists(target+"\\"+ "graphics" + sep+"dist")==false) 
		    System.IO.Directory.CreateDirectory(target+"\\"+"graphics" + sep+"dist");
		copy_from_install_dir_to_graphics("dist" + sep+"photoswipe.css");
		copy_from_install_dir_to_graphics("dist" + sep+"photoswipe.js");
		copy_from_install_dir_to_graphics("dist" + sep+"photoswipe.min.js");
		copy_from_install_dir_to_graphics("dist" + sep+"photoswipe-ui-default.min.js");
		copy_from_install_dir_to_graphics("dist" + sep+"photoswipe_initialize.js");	
		
		if (System.IO.Directory.Exists(target+"\\"+ "graphics" + sep+"dist" + sep+"default-skin")==false) 
		    System.IO.Directory.CreateDirectory(target+"\\"+"graphics" + sep+"dist" + sep+"default-skin");
		copy_from_install_dir_to_graphics("dist" + sep+"default-skin" + sep+"default-skin.css");
		copy_from_install_dir_to_graphics("dist" + sep+"default-skin" + sep+"default-skin.png");
		copy_from_install_dir_to_graphics("dist" + sep+"default-skin" + sep+"default-skin.svg");
		copy_from_install_dir_to_graphics("dist" + sep+"default-skin" + sep+"preloader.gif");		
	}
	
} // create_graphics_dir_if_needed
		
		

/// <summary>
/// Starts a full pass with a scan and map. While a pass is running, the same click acts as Cancel
/// through Regenerate's running check.
/// </summary>
private void buttonBegin_Click(object sender, System.EventArgs e)
{
		Regenerate(false, true, true);
} // end buttonBegin_Click







/// <summary>
/// Puts the Begin button, and the overlay form's copy when open, back to the idle Regenerate state
/// and clears running.
/// </summary>
private void done_cleanup_x()
{
	running = false;
	buttonBegin.Text = "Regenerate";
	buttonBegin.ForeColor = SystemColors.ControlText;
		if (overlayopen==true)
		{
			overlay_form.buttonBegin.Text = "Regenerate";
			overlay_form.buttonBegin.ForeColor = SystemColors.ControlText;
		}
} // done_cleanup_x



//  if no files found in a directory
private void done_no_files( bool message)
{
	// Called when a folder yields nothing to process. Cleanup runs first, so running is cleared
	// even though Regenerate had already set it.
	done_cleanup_x();
	
	pictureBox1.Image = null;
	pictureBox1.Update();
	
	labelExif.Text = "";
	labelExif.Update();
	
	// label7 may be overwritten with a short notice below, and its text is put back afterwards.
	string savetext = label7.Text;
		
	if(videos_only==false)
	{
		panelControls.Visible = false;
		buttonForward.Visible = false;
		label7.Visible = true;
		labelFileCnt.Text = "";
		if (message)
		{
			label7.Text = "No images Found";
			label7.Update();
			// The sleep blocks the UI thread for one second so the notice stays readable.
			System.Threading.Thread.Sleep(1000);
		}
	} else // not images, but videos found
	{
		if (message)
		{
			label7.Text = "Videos found";
			label7.Visible = true;
			label7.Update();
			statusBar1.Text = "Videos found..."; statusBar1.Update();
			System.Threading.Thread.Sleep(1000);
		}
	}
	
	label7.Text = savetext;
	label7.Update();
	buttonBack.Visible = false;
	image_displayed = false;
	
	set_caption_box_visibility();

	labelSubtitle.Visible = true;
	label7.Visible = true;
	checkBoxExclude.Visible = false;
	buttonClearAll.Visible = false;
	labelExclusionCnt.Visible = false;
	WebLinkMain.Visible = false;

	initialize_panel(videos_only);
		
} // end done_no_files






/// <summary>
/// The image count comes from the last scan and the video count from the folder chosen in
/// comboBoxVideos. For example, 12 and 3 give "12 images   3 videos", 0 and 3 give "3 videos", and
/// 0 and 0 give an empty string.
/// </summary>
private string get_images_count()
{
    int video_cnt=count_video_files(comboBoxVideos.Text);
    int image_cnt = GroupStats.total_images;
    if (image_cnt>0)
    {
        if (video_cnt>0)
    	    return Convert.ToString(image_cnt)+" images   "+video_cnt+" videos";
        else
            return Convert.ToString(image_cnt)+" images";
    } else
    {
        if (video_cnt>0)
    	    return Convert.ToString(video_cnt)+" videos";
    }
    return "" ;
}//get_images_count




/// <summary>
/// Returns true as soon as one valid image lacks a copy in medium or small. Those paths are
/// relative to the current directory, so the results only line up when dirname is that directory,
/// as Regenerate arranges.
/// </summary>
private bool check_for_new_files( string dirname)
{
	int i;
	DirectoryInfo di = new DirectoryInfo(dirname);
	List<FileInfo> directory_files;
	directory_files = new List<FileInfo>();
	directory_files.AddRange( di.GetFiles());
	for (i=0; i<directory_files.Count; i=i+1)
	{
		if (filename_valid( directory_files[i].Name))
		{
			if (File.Exists("medium/"+directory_files[i].Name)==false)
				return true;
			if (File.Exists("small/"+directory_files[i].Name)==false)
				return true;
		}
	}
	return false;
} // end check_for_new_files



/// <summary>
/// The comparisons are case-sensitive against a fixed list, so an extension such as ".Png" or
/// ".JPg" is not accepted.
/// </summary>
private bool filename_valid( string file_name)
{
	if (String.Compare(Path.GetExtension(file_name), ".GIF")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".gif")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".PNG")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".png")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".JPG")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".JPEG")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".jpg")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".jpeg")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".Jpg")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".Jpeg")== 0)
		return true;
	return false;			
} // end filename_valid




/// <summary>
/// Returns 1 or 0 rather than a bool, using the same JPEG spellings as filename_valid.
/// </summary>
private int is_jpg( string file_name)
{
	if (String.Compare(Path.GetExtension(file_name), ".JPG")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".JPEG")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".jpg")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".jpeg")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".Jpg")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".Jpeg")== 0)		
	return 1;
	else 
		return 0;
} // end is_jpg



/// <summary>
/// Only ".PNG" and ".png" count.
/// </summary>
private int is_png( string file_name)
{
	if (String.Compare(Path.GetExtension(file_name), ".PNG")== 0 ||
		String.Compare(Path.GetExtension(file_name), ".png")== 0)		
	return 1;
	else 
		return 0;
} // end is_png



/// <summary>
/// The lengths of the folder's files, summed as a long, so folders over 2 GB count right.
/// </summary>
private long count_bytes( string dirname)
{
	int i;
	DirectoryInfo di = new DirectoryInfo(dirname);
	List<FileInfo> directory_files;
	directory_files = new List<FileInfo>();
	// GetFiles with no options lists top-level files only, so subfolders such as small and medium
	// are not included.
	directory_files.AddRange( di.GetFiles());
	long bytes = 0;
	for (i=0; i<directory_files.Count; i=i+1)
	{
		bytes = bytes + directory_files[i].Length;
	}
	return bytes;
} // end count_bytes





/// <summary>
/// Counts top-level files that pass filename_valid; subfolders are not searched.
/// </summary>
private int count_imagefiles( string dirname)
{
	int i;
	DirectoryInfo di = new DirectoryInfo(dirname);
	List<FileInfo> directory_files;
	directory_files = new List<FileInfo>();
	directory_files.AddRange( di.GetFiles());
	int cnt = 0;
	for (i=0; i<directory_files.Count; i=i+1)
	{
		if (filename_valid( directory_files[i].Name))
		cnt = cnt + 1;
	}
	return cnt;
} // end count_imagefiles






/// <summary>
/// Uses decimal units with strict thresholds. For example, 1,500,000 gives "1.5 MB", exactly
/// 1,000,000 falls to "1,000.0 kB", and 512 gives "512 bytes".
/// </summary>
private string format_bytes( long bytes)
{
	if (bytes > 1000000000)
	{
		return String.Format("{0,1:N1} GB", (double) (bytes / 1000000000.0 ) );
	}
	if (bytes > 1000000)
	{
		return String.Format("{0,1:N1} MB", (double) (bytes / 1000000.0 ) );
	}
	if (bytes > 1000)
	{
		return String.Format("{0,1:N1} kB", (double) (bytes / 1000.0 ) );
	}
		return String.Format("{0} bytes", (double) (bytes / 1.0 ) );
	
} // end format_bytes
		
		
/// <summary>
/// The factor is mapped to a word by descending thresholds; for example, 1.2 fails the 1.25 test
/// but passes 0.85, giving "1.2x (normal)".
/// </summary>
private void update_thumbnailsize_label()
{
	string size_label;
	if (thumbnail_scale_factor>=4.1) size_label = "crazy large";
	else if (thumbnail_scale_factor>=2.55) size_label = "very large";
	else if (thumbnail_scale_factor>=1.55) size_label = "larger";
	else if (thumbnail_scale_factor>=1.25) size_label = "large";
	else if (thumbnail_scale_factor>=0.85) size_label = "normal";
	else if (thumbnail_scale_factor>=0.7) size_label = "small";
	else if (thumbnail_scale_factor>=0.5) size_label = "very small";
	else if (thumbnail_scale_factor>=0.15) size_label = "tiny";
	else size_label = "very tiny";
	
	labelThumbnailSize.Text = String.Format("{0,1:N1}x (", (double) thumbnail_scale_factor)+size_label+")";
	
	labelThumbnailSize.Update();

} // end update_thumbnailsize_label




/// <summary>
/// Steps are 0.5 above 2, 0.2 from 1 to 2 and 0.1 below 1. The thresholds sit 0.05 off the
/// boundaries to absorb floating-point drift, so up and down retrace the same ladder: 1.8 goes up
/// to 2.0 and 2.5, and then down to 2.0 and 1.8.
/// </summary>
private void thumbnail_zoom(scale_change thumbnail_scale_change)
{
	if (thumbnail_scale_change== scale_change.up) 
	{
		if (thumbnail_scale_factor>=1.95)
			thumbnail_scale_factor = thumbnail_scale_factor +0.5;
		else if (thumbnail_scale_factor>=0.95)
			thumbnail_scale_factor = thumbnail_scale_factor +0.2;
		else thumbnail_scale_factor = thumbnail_scale_factor +0.1;
	}
	else if (thumbnail_scale_change== scale_change.down)
	{
		if (thumbnail_scale_factor>2.05)
			thumbnail_scale_factor = thumbnail_scale_factor - 0.5;
		else if (thumbnail_scale_factor>1.05)
			thumbnail_scale_factor = thumbnail_scale_factor - 0.2;
		else thumbnail_scale_factor = thumbnail_scale_factor - 0.1;
		// Stepping down from a value under 0.1 would go negative, so it is held at 0; going up has
		// no ceiling.
		if (thumbnail_scale_factor<0.0)
			thumbnail_scale_factor = 0.0;
	}
	update_thumbnailsize_label();
} // end thumbnail_zoom




/// <summary>
/// Writes the border_size field as well as returning it. Border type indexes 0 to 4 give 1, 5, 10,
/// 20 and 50.
/// </summary>
private int determine_border_size()
{
	if (checkBoxRazzleDazzle.Checked  && comboBoxBorder.SelectedIndex!=0)
	{
		if (comboBoxBorderType.SelectedIndex==0) border_size=1;
		if (comboBoxBorderType.SelectedIndex==1) border_size=5;
		if (comboBoxBorderType.SelectedIndex==2) border_size=10;
		if (comboBoxBorderType.SelectedIndex==3) border_size=20;
		if (comboBoxBorderType.SelectedIndex==4) border_size=50;
		// Border style 6 replaces the table with index*15+20, so type index 2 gives 50.
		if (comboBoxBorder.SelectedIndex==6) border_size = comboBoxBorderType.SelectedIndex*15+20;
	}  else
		border_size = 0;
	
	return border_size;
} // end determine_border_size




private int determine_mat_size( int border_size)
{
	int mat_size;
	// && binds tighter than ||, so the mat is zero when RazzleDazzle is off, or when both the
	// border and mat choices are index 0.
	if (checkBoxRazzleDazzle.Checked == false  || comboBoxBorder.SelectedIndex==0 && comboBoxMatSize.SelectedIndex==0) 
		mat_size = 0;
	else
	{   
		if (comboBoxBorder.SelectedIndex==6) 
			mat_size = comboBoxMatSize.SelectedIndex*15+20;
		else
				mat_size = (comboBoxMatSize.SelectedIndex *10)+ (int) System.Math.Round((double)border_size/5) +1;
	}
	// This floor runs after every branch, so border styles 3 and 4 get at least 13 even when the
	// mat was set to zero above.
	if (comboBoxBorder.SelectedIndex==3 || comboBoxBorder.SelectedIndex==4)
	{
		if (mat_size<13)
			mat_size = 13;
	}
	return mat_size;
} // end determine_mat_size






/// <summary>
/// only_what_is_needed is passed on to process_image, perform_scan decides whether images are
/// rescanned, and create_map goes to create_main_page. It returns true after a pass ends, including
/// one stopped by Cancel, and false when there is nothing to do or when the call itself was the
/// cancel request.
/// </summary>
protected bool Regenerate( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool only_what_is_needed, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool perform_scan, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool create_map )
{

image_displayed = false;
// videos_only is cleared only when images are present; otherwise it keeps its earlier value and
// can block the work below.
if(target!=null && target!="" && System.IO.Directory.Exists(target) && count_imagefiles(target)>0)
{
	videos_only=false;
}

if (target!=null && target!="" && System.IO.Directory.Exists(target) && videos_only==false )
{
	pictureBox1.Focus();
	if (overlayopen==true)
	{
		// must generate relative numbers
		overlay_form.compute_relative_positions();
		Overlay = overlay_form.Overlay;
	}
	
	// When running is false, this call starts a pass. When it is true, this call came from a click
	// pumped by DoEvents during a pass, and it cancels.
	if (running==false)
	{
		running = true;
		buttonBegin.Text = "Cancel";
		buttonBegin.ForeColor = Color.DarkRed;
		if (overlayopen==true)
		{		
			overlay_form.buttonBegin.Text = "Cancel";
			overlay_form.buttonBegin.ForeColor = Color.Red;
		}
		
		// Cleared before the pass so that a setting changed during it can be detected afterwards.
		setting_changed = false;
		
		
		label7.Visible = false;
		labelSubtitle.Visible = false;
		if (vblog_mode==false)
		{
			checkBoxExclude.Visible = true;
			buttonClearAll.Visible = true;
		}
		
		buttonForward.Enabled = false;
		buttonBack.Enabled = false;
		
		buttonForward.Visible = true;
		buttonBack.Visible = true;
		if (checkBoxCaptionEnable.Checked)
		{
			set_caption_box_visibility();
			textBoxCaption.Enabled = false;
		}
		
		begun = 1;
		
		SaveSettings();
		
		// hide flickr link during regeneration
		WebLinkMain.Visible = false;
		
		processed_image_cnt = 0;
		
		DirectoryInfo di = new DirectoryInfo(target);
		List<FileInfo> directory_files;
		directory_files = new List<FileInfo>();
		directory_files.AddRange( di.GetFiles());
		// An empty folder ends the call early, and done_no_files resets running and the buttons.
		if (directory_files.Count == 0)
		{
			done_no_files(true);
			return false;
		}
		
		//  current directory is target directory	
		System.IO.Directory.SetCurrentDirectory(target);
		
		fileSystemWatcher1.Path = target;
		string currentDir = System.IO.Directory.GetCurrentDirectory();			
		textBox_selectedFolder.Text = currentDir;
		
		// Without a scan, the image total from the previous scan is reused.
		if (perform_scan == true)
			GroupStats.total_images = scan_images( directory_files, false);
		
		if (GroupStats.total_images == 0) // if no files, or files but none images
		{
			done_no_files(true);
			statusBar1.Text = "Leaving Regenerate because no files...";
			statusBar1.Update();
			return false;
		}
		// Dynamic mode is switched back to index 0 while mask_events is raised, and the previous
		// mask value is restored afterwards.
		if (comboBoxMode.SelectedIndex == 1)
		{
			bool temp = mask_events;
			mask_events = true; comboBoxMode.SelectedIndex = 0; reenable_controls_after_vblog();
			mask_events = temp;
		}
		
		// create subdirs for the image files
		if (System.IO.Directory.Exists("small") == false)
			System.IO.Directory.CreateDirectory("small");
		if (System.IO.Directory.Exists("medium") == false)
			System.IO.Directory.CreateDirectory("medium");
		
		// create subdirectory for the support files
		create_graphics_dir_if_needed( currentDir, "graphics" );
		
		// With 10 images, Maximum is 9; the ten PerformStep calls reach it on the ninth, and the
		// last step is held at Maximum.
		progressBar1.Value = 0;
		progressBar1.Minimum = 0;
		progressBar1.Maximum = GroupStats.total_images-1;
		progressBar1.Step = 1;
			
		// The value returned by create_main_page is handed unchanged to every process_image call.
		int j = create_main_page( false, create_map);
		
		if (checkBoxSlideshow.Checked)
			create_slideshow_page( comboBoxSlideshowMode.SelectedIndex+1);
		
		int i=0;
		for (i=0; i<GroupStats.total_images;
		     i=i+1)
		{
			
			// Pumping messages lets the Cancel click reach Regenerate again while this loop is
			// still running.
			Application.DoEvents();
			statusBar1.Text = String.Format("image {0} of {1}", (object)(processed_image_cnt+1),(object)GroupStats.total_images);
			statusBar1.Update();
			
			process_image(i, j, true, only_what_is_needed);
			processed_image_cnt = processed_image_cnt+1;
			
			display_image(i);
			
			// Checked only after the image is processed and shown, so Cancel takes effect once the
			// current image is done.
			if (running==false)
				break; // so the jump on the [X] will work
			
			progressBar1.PerformStep();
			
			progressBar1.Update();
		} // end for i
		
		done_cleanup();
		
		if (overlayopen==true)
			needs_publishing( true,"Overlay - regenerated");
		else needs_publishing( true, "Regenerated");

		
		running = false;
		scale_factor_when_regenerate_was_performed = thumbnail_scale_factor;
		show_regen_button_if_needed();
		
		// A setting changed during the pass reloads the index with the new settings; otherwise the
		// browser is only refreshed.
		if (setting_changed==true)
		{
			reload_index_file_with_new_settings(false, true, false, true, false, false);
		}
		else
		{
			browser_open_refresh(targetdir_changed, false, false); // to refresh the browser
			SaveSettings();
		}
		
		done_cleanup_x(); // restore to "regenerate
		
		// After a pass, current_picture points at the last processed image, or 0 if none was
		// processed.
		if (processed_image_cnt>0)
			current_picture = processed_image_cnt-1;
		else
			current_picture = 0;
			
		buttonForward.Enabled = true;
		buttonBack.Enabled = true;
		if (checkBoxCaptionEnable.Checked)
		{
			set_caption_box_visibility();
			pictureBox1.Focus();
		}			
		
		return true;
	}
	else // running was true, so we are here only if we're cancelling
	{
		running = false;
		buttonBegin.Text = "Regenerate";
		buttonBegin.ForeColor = SystemColors.ControlText;
		if (overlayopen==true)
		{		
			overlay_form.buttonBegin.Text = "Regenerate";
			overlay_form.buttonBegin.ForeColor = SystemColors.ControlText;
		}
		// The first call's loop sees running cleared on its next check, breaks, and does its own
		// cleanup.
		current_picture = processed_image_cnt;
		
		buttonForward.Visible = true;
		buttonBack.Visible = true;
		if (checkBoxCaptionEnable.Checked)
		{
			textBoxCaption.Enabled = true;
		}
		
		return false;
	}
		
} // if target.....
// Reached when target is unset, missing or empty, or when only videos were found.
return false;
} // end Regenerate



} // end class Form1
}
