<?php
// Stores a posted comment (commentContent) for its id in comments/ID.txt with the visitor's name,
// and answers the comments as display_commentfile shows them. The id is the posted "id" (ppg.js)
// or, for a plain form post, the name of the submit button (its value is "post"), read from the
// raw body (the button comes last) since PHP turns '.' and ' ' in posted names into '_'.
include __DIR__ . '/support.php';
$id = $_POST['id'] ?? '';
if ($id == '')
	foreach (explode('&', file_get_contents('php://input')) as $pair)
		if (substr($pair, -5) == '=post')
			$id = urldecode(substr($pair, 0, -5));
$id = basename($id);
$text = trim(str_replace(array("\t", "\n", "\r"), ' ', $_POST['commentContent'] ?? ''));
if ($id == '')
	exit;
$file = __DIR__ . '/comments/' . $id . '.txt';
if ($text != '')
{
	@mkdir(__DIR__ . '/comments');
	file_put_contents($file, str_replace(array("\t", "\n", "\r"), ' ', $user_name) . "\t" . $text . "\n", FILE_APPEND | LOCK_EX);
}
if (file_exists($file))
	display_commentfile($file, true, '');
