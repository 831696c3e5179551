{"rank": 12, "porcentajeGenteSuperada": 87.5}
