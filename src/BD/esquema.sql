-- Esquema de DA en MariaDB (hace las veces de SQL Server).
-- Cada parámetro lleva el nombre que le da el código DA; dentro de los procedimientos
-- las columnas van calificadas, porque un nombre suelto igual al de un parámetro es el parámetro.
-- Un filtro 0, NULL o '' no filtra; un Registrar con id 0 inserta y con un id existente actualiza.

DELIMITER //

-- Técnicos
CREATE TABLE Tecnico (
    IDTecnico INT AUTO_INCREMENT PRIMARY KEY,
    Nombres VARCHAR(100),
    Apellidos VARCHAR(100),
    Especialidad VARCHAR(100),
    Turno VARCHAR(50)
)//

CREATE PROCEDURE sp_ConsultarTecnico(IDTecnico INT, Especialidad VARCHAR(100))
SELECT t.* FROM Tecnico t
WHERE (IFNULL(IDTecnico, 0) = 0 OR t.IDTecnico = IDTecnico)
  AND (IFNULL(Especialidad, '') = '' OR t.Especialidad = Especialidad)//

CREATE PROCEDURE sp_RegistrarTecnico(IDTecnico INT, Nombres VARCHAR(100), Apellidos VARCHAR(100),
    Especialidad VARCHAR(100), Turno VARCHAR(50))
INSERT INTO Tecnico VALUES (IDTecnico, Nombres, Apellidos, Especialidad, Turno)
ON DUPLICATE KEY UPDATE Tecnico.Nombres = Nombres, Tecnico.Apellidos = Apellidos,
    Tecnico.Especialidad = Especialidad, Tecnico.Turno = Turno//

CREATE PROCEDURE sp_EliminarTecnico(IDTecnico INT)
BEGIN
    DELETE FROM Tecnico WHERE Tecnico.IDTecnico = IDTecnico;
    SELECT ROW_COUNT();
END//
