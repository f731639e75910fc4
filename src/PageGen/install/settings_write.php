<?php
// Saves the title, subtitle or a video's caption (POST caption and id); admin only.
include __DIR__ . '/dnd_openpage.php';
if (!$vblog_admin) {
	http_response_code(403);
	exit('Only the admin can change the page');
}
foreach (array('title', 'subtitle') as $k)
	if (isset($_POST[$k])) $vblog[$k] = $_POST[$k];
if (isset($_POST['caption'], $_POST['id']))
	foreach ($vblog['videos'] as &$v)
		if ($v['id'] === $_POST['id']) $v['caption'] = $_POST['caption'];
vblog_write($vblog);
echo 'ok';
