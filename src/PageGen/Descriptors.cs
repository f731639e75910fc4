using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace PageGen
{
    /// <summary>
    /// One text or graphic element laid over the medium copies (author, caption, date/time,
    /// filename, graphic, watermark), as the Overlay window sets it.
    /// </summary>
    public class OverlayElement
    {
        public bool enable = false;
        public string text = "";
        public int font = 0;
        public int color = 0;
        public int fontsize_index = 0;
        public float fontsize = 10;
        public int format = 0;
        public Point location;
        public PointF location_rel;
        public double right_side_rel = 0;
        public double bottom_rel = 0;
        public bool is_centered = false;
        public int scale = 50;
        public string filename = "";
        public int alpha = 50;
        public bool acquired = false;
        public int offsetx = 0;
        public int offsety = 0;
    }

    public class OverlayDescriptor
    {
        public OverlayElement author;
        public OverlayElement caption;
        public OverlayElement datetime;
        public OverlayElement filename;
        public OverlayElement graphic;
        public OverlayElement watermark;
        public int main_image_width = 2000;
    }

    public class SettingsDescriptor
    {
        public int DefaultSiteWidth = 1200;
        public int MainImageWidth = 2000;
        public int DefaultThumbnailHeight = 350;
        public int LightBox = 0;               // 0 plain thumbnails, 1 lightbox, 2 PhotoSwipe
        public bool LightBoxDisplayCaptions = false;
        public bool UseDateTimeChecks = false;
        public string Copyright = "";
        public string AdminName = "";
    }

    public class PictureFileDescriptor
    {
        public string Filename = "";
        public string date_time = "";          // EXIF "yyyy:MM:dd HH:mm:ss", or ""
        public string make = "";
        public string model = "";
        public string author = "";
        public bool gps_present = false;
        public double gps_lat = 0;
        public double gps_long = 0;
        public bool gps_being_displayed = false;
        public bool excluded = false;
        public int width = 0;
        public int height = 0;
        public double aspect_ratio = 1;
        public int iso = -1;
        public double Fnumber = -1;
        public double exposure_time = -1;
        public double focal_length = -1;
        public int orientation = -1;
    }

    public class GroupStatsDescriptor
    {
        public int total_images = 0;
        public int exclusions = 0;
        public bool all_match = false;
        public bool gps_present = false;
        public int total_images_with_gps = 0;
        public bool title_page = false;
        public long size_in_bytes_small = 0;
        public long size_in_bytes_medium = 0;
        public long size_in_bytes_originals = 0;
    }

    public class AlbumLogDescriptor
    {
        public string LastModified = "";
        public string AlbumName = "";
        public string AlbumDirectory = "";
        public string LastPublished = "";
        public string PublishedURL = "";
        public bool StillExists = false;
        public int images = 0;
        public int videos = 0;
        public bool title_page = false;
        public bool needs_publishing = false;
    }

    public enum scale_change { up, down, normal }

    /// <summary>The background numbers that older settings files stored, in their old order.</summary>
    public enum Index
    {
        PHOTO_SLATE, CICADA_STRIPES, UPHOLSTERY, CARBON_FIBER, ARGYLE, CUBE, BLUEPRINT,
        RAINBOW_BUBBLE, WALLPAPER, CROSSHATCH, WALLPAPER2, PAPER, SNOW, SKY, HEARTS, STARS,
        WOOD, RETRO_WOOD, USER_IMAGE
    }

    public enum VBlog { FORCED_NEW_ALBUM_MODE = 1 }

    /// <summary>Toggles and counters shared by the page writer between calls.</summary>
    public static class Module1
    {
        public static bool ay_toggle = false;
        public static bool odd_even_toggle = false;
        public static bool aye = false;
        public static bool ayc = false;
        public static bool ayg = false;
        public static int ay_angle_change = 1;
        public static int align_angle_change = 1;
        public static int ayd = 0;
    }

    /// <summary>The C runtime's FILE, only ever handled through a pointer.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _iobuf
    {
        public IntPtr _ptr;
    }
}
