<?php
// Video blog data: graphics/vblog.json holds the title, subtitle and videos (id, caption).
// Included by the page (as graphics/dnd_openpage.php), dnd.php and settings_write.php.
function vblog_read()
{
	$d = json_decode(@file_get_contents(__DIR__ . '/vblog.json'), true);
	return is_array($d) ? $d : array('title' => 'Video blog', 'subtitle' => '', 'videos' => array());
}

function vblog_write($d)
{
	file_put_contents(__DIR__ . '/vblog.json', json_encode($d), LOCK_EX);
}

// the signed-in name (cookie ppg_user) is the admin's (first line of graphics/Admin.txt)
function vblog_is_admin()
{
	$a = trim((string)@file(__DIR__ . '/Admin.txt')[0]);
	return $a != '' && isset($_COOKIE['ppg_user']) && $_COOKIE['ppg_user'] === $a;
}

$vblog = vblog_read();
$vblog_admin = vblog_is_admin();
