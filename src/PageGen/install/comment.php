<?php
// Stores a posted comment (commentContent) for its id in comments/ID.txt with the visitor's name,
// and answers the comments as display_commentfile shows them. The id is the posted "id" (ppg.js)
// or, for a plain form post, the name of the submit button (its value is "post").
include __DIR__ . '/support.php';
$id = basename($_POST['id'] ?? (string)array_search('post', $_POST));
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
