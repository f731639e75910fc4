<?php
// Included at the top of the album's pages (and by likes.php / comment.php): who the visitor is,
// and the likes and comments that the page shows. Data files live in this graphics/ folder:
// likes/ID.txt holds one line "ip<TAB>name<TAB>kind" per visitor; comments/ID.txt one line
// "name<TAB>comment" per comment. Kinds: 0 like, 1 love, 2 funny, 3 wtf, 4 champion, 5 sad.
$user_ip = $_SERVER['REMOTE_ADDR'] ?? '';
$user_name = $_COOKIE['ppg_user'] ?? '';
$like_gem_images = array(1 => 'star.png', 2 => 'funny.png', 3 => 'wtf.png', 4 => 'champion.png', 5 => 'sad.png');

function read_likes($id)
{
	$file = __DIR__ . '/likes/' . basename($id) . '.txt';
	$likes = array();
	if (file_exists($file))
		foreach (file($file, FILE_IGNORE_NEW_LINES | FILE_SKIP_EMPTY_LINES) as $line)
			$likes[] = explode("\t", $line);
	return $likes;
}

function get_like_count($id)
{
	return count(read_likes($id));
}

// One small picture for each kind of like (keys 1-5) that the picture has received.
function get_like_gems($id)
{
	global $like_gem_images;
	$kinds = array_unique(array_column(read_likes($id), 2));
	sort($kinds);
	$gems = '';
	foreach ($kinds as $kind)
		if (isset($like_gem_images[$kind]))
			$gems .= '<img src="graphics/' . $like_gem_images[$kind] . '" width="16">';
	return $gems;
}

// Red heart when this visitor likes it, green when others do, plain heart otherwise.
function get_like_color($id, $user_ip, $user_name)
{
	$likes = read_likes($id);
	foreach ($likes as $like)
		if ($like[0] == $user_ip && $like[1] == $user_name)
			return 'graphics/heart_red.png';
	return count($likes) ? 'graphics/heart_green.png' : 'graphics/heart.png';
}

// Prints the comments of one picture or video; $with_names puts each poster's name first, and
// $before goes in front of every comment.
function display_commentfile($file, $with_names, $before)
{
	foreach (file($file, FILE_IGNORE_NEW_LINES | FILE_SKIP_EMPTY_LINES) as $line)
	{
		list($name, $text) = explode("\t", $line, 2);
		echo $before . ($with_names ? '<b>' . htmlspecialchars($name) . '</b>: ' : '') . htmlspecialchars($text) . "<br>\n";
	}
}
