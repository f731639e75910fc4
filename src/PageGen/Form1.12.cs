using System;
using System.IO;

namespace PageGen
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Video blog page. index.html is PHP: title, subtitle, videos and captions come from
		/// graphics/ through dnd_openpage.php, each video with ExpandVideoIDs' like and comment
		/// markup; dnd.css and dnd.js (the admin's controls) are loaded for the signed-in admin only.
		/// </summary>
		private int create_vblog_page()
		{
			create_graphics_dir_if_needed(target, "graphics");

			// one video's markup for the id VBLOGID; likes and comments need video formatting on
			// (set with events masked, as the box's handler reloads the page)
			bool evt = mask_events, formatting = checkBoxVideoFormatting.Checked;
			mask_events = true;
			checkBoxVideoFormatting.Checked = true;
			string video = ExpandVideoIDs("VBLOGID,400x250", false);
			checkBoxVideoFormatting.Checked = formatting;
			mask_events = evt;
			// PHP code takes the id as $vid, the html has it echoed
			video = video.Replace("('VBLOGID'", "($vid").Replace("'graphics/comments/VBLOGID.txt'", "\"graphics/comments/VBLOGID.txt\"")
				.Replace("graphics/comments/VBLOGID.txt", "graphics/comments/$vid.txt").Replace("VBLOGID", "<?php echo $vid; ?>");

			string page = page_php_prefix() + "<?php include 'graphics/dnd_openpage.php'; ?>\n"
				+ "<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n"
				+ "<title><?php echo htmlspecialchars($vblog['title']); ?></title>\n"
				+ page_head_extras()
				+ "<?php if ($vblog_admin) { ?><link rel=\"stylesheet\" href=\"graphics/dnd.css\"><script src=\"graphics/dnd.js\"></script><?php } ?>\n"
				+ "</head>\n<body>\n<div align=\"center\">\n"
				// signs in from the page itself (an empty blog has no heart or comment box), reloaded so the admin gets dnd.js
				+ "<img class=\"signin\" src=\"graphics/signinicon.png\" width=\"20\" title=\"sign in\" onclick=\"isuserloggedin('check').then(function () { location.reload(); })\">\n"
				+ "<h1 class=\"vb_edit\" data-field=\"title\"><?php echo htmlspecialchars($vblog['title']); ?></h1>\n"
				+ "<h2 class=\"vb_edit\" data-field=\"subtitle\"><?php echo htmlspecialchars($vblog['subtitle']); ?></h2>\n"
				+ "<div id=\"vb_videos\">\n<?php foreach ($vblog['videos'] as $v) { $vid = $v['id']; ?>\n"
				+ "<div class=\"vb_video\" data-id=\"<?php echo $vid; ?>\">\n"
				+ "<div class=\"vb_edit\" data-field=\"caption\" data-id=\"<?php echo $vid; ?>\"><?php echo htmlspecialchars($v['caption']); ?></div>"
				+ video + "</div>\n<?php } ?>\n</div>\n</div>\n</body>\n</html>\n";

			File.WriteAllText(target + "\\" + "index.html", page);
			return 1;
		}
	}
}
