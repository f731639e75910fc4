<?php
// Records a like: POST id, kind (0 a plain click, 1-5 the keys the tooltip names). One like per
// visitor (ip and sign-in name) per id. Answers JSON: the new count, gems and heart picture.
include __DIR__ . '/support.php';
$id = basename($_POST['id'] ?? '');
if ($id == '')
	exit;
$kind = (int)($_POST['kind'] ?? 0);
if (get_like_color($id, $user_ip, $user_name) != 'graphics/heart_red.png')
{
	@mkdir(__DIR__ . '/likes');
	file_put_contents(__DIR__ . '/likes/' . $id . '.txt', $user_ip . "\t" . str_replace(array("\t", "\n", "\r"), ' ', $user_name) . "\t" . $kind . "\n", FILE_APPEND | LOCK_EX);
}
header('Content-Type: application/json');
echo json_encode(array('count' => get_like_count($id), 'gems' => get_like_gems($id), 'color' => get_like_color($id, $user_ip, $user_name)));
