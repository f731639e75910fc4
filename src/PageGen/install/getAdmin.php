<?php
// Answers the album's admin name: the first line of Admin.txt in this folder.
if (file_exists(__DIR__ . '/Admin.txt'))
	echo htmlspecialchars(trim(strtok(file_get_contents(__DIR__ . '/Admin.txt'), "\n")));
