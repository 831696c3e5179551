{"rank": 3, "porcentajeGenteSuperada": 75.5}
