<?php
// Adds a video (POST link: a YouTube link) or deletes one (POST delete: its id); admin only.
include __DIR__ . '/dnd_openpage.php';
if (!$vblog_admin) {
	http_response_code(403);
	exit('Only the admin can change the videos');
}
if (isset($_POST['delete'])) {
	$vblog['videos'] = array_values(array_filter($vblog['videos'], function ($v) { return $v['id'] !== $_POST['delete']; }));
} else {
	// youtube.com/watch?v=ID, youtube.com/embed/ID, youtube.com/shorts/ID or youtu.be/ID
	if (!preg_match('~^(https?://)?(www\.|m\.)?(youtube\.com/(watch\?(.*&)?v=|embed/|shorts/)|youtu\.be/)([\w-]{11})~', trim($_POST['link'] ?? ''), $m)) {
		http_response_code(400);
		exit('Not a YouTube link');
	}
	array_unshift($vblog['videos'], array('id' => $m[6], 'caption' => ''));
}
vblog_write($vblog);
echo 'ok';
