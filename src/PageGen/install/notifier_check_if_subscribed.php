<?php
// Answers "1" when the address given as "email" (or, without one, the signed-in visitor) is in
// subscribers.txt, else "0".
include __DIR__ . '/support.php';
$email = trim($_REQUEST['email'] ?? '');
$found = 0;
if (file_exists(__DIR__ . '/subscribers.txt'))
	foreach (file(__DIR__ . '/subscribers.txt', FILE_IGNORE_NEW_LINES | FILE_SKIP_EMPTY_LINES) as $line)
	{
		list($address, $name) = explode("\t", $line . "\t");
		if ($email != '' ? $address == $email : ($user_name != '' && $name == $user_name))
			$found = 1;
	}
echo $found;
