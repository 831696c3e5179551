[
	{"rank": 1, "nick": "Speedy", "tiempo": 61250, "coche": 3},
	{"rank": 2, "nick": "Player", "tiempo": 62100, "coche": 1},
	{"rank": 3, "nick": "Lola", "tiempo": 63480, "coche": 7},
	{"rank": 4, "nick": "Kimi", "tiempo": 64010, "coche": 4},
	{"rank": 5, "nick": "Nando", "tiempo": 64900, "coche": 5},
	{"rank": 6, "nick": "Seb", "tiempo": 65320, "coche": 6},
	{"rank": 7, "nick": "Lewis", "tiempo": 66075, "coche": 8},
	{"rank": 8, "nick": "Max", "tiempo": 67500, "coche": 99}
]
