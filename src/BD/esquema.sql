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

-- Equipos y sus tablas de consulta (tipos, marcas, modelos: sus filas se ingresan en la base)
CREATE TABLE TipoEquipo (IDTipoEquipo INT PRIMARY KEY, Nombre VARCHAR(100))//
CREATE TABLE Marca (IDMarca INT PRIMARY KEY, Nombre VARCHAR(100))//
CREATE TABLE Modelo (IDModelo INT PRIMARY KEY, IDMarca INT, Nombre VARCHAR(100))//

CREATE TABLE Equipo (
    IDEquipo INT AUTO_INCREMENT PRIMARY KEY,
    IDTipoEquipo INT,
    IDModelo INT,
    NumeroSerie VARCHAR(50),
    Nombre VARCHAR(100),
    FechaCompra DATETIME,
    Garantia VARCHAR(50),
    Ubicacion VARCHAR(100)
)//

CREATE PROCEDURE sp_ConsultarTipoEquipo(IDTipoEquipo INT)
SELECT t.* FROM TipoEquipo t WHERE IFNULL(IDTipoEquipo, 0) = 0 OR t.IDTipoEquipo = IDTipoEquipo//

CREATE PROCEDURE sp_ConsultarMarca(id_marca INT)
SELECT m.* FROM Marca m WHERE IFNULL(id_marca, 0) = 0 OR m.IDMarca = id_marca//

CREATE PROCEDURE sp_ConsultarModelo(IDModelo INT)
SELECT m.* FROM Modelo m WHERE IFNULL(IDModelo, 0) = 0 OR m.IDModelo = IDModelo//

CREATE PROCEDURE sp_ConsultarEquipo(IDEquipo INT, IDTipoEquipo INT, NumeroSerie VARCHAR(50), Nombre VARCHAR(100))
SELECT e.* FROM Equipo e
WHERE (IFNULL(IDEquipo, 0) = 0 OR e.IDEquipo = IDEquipo)
  AND (IFNULL(IDTipoEquipo, 0) = 0 OR e.IDTipoEquipo = IDTipoEquipo)
  AND (IFNULL(NumeroSerie, '') = '' OR e.NumeroSerie = NumeroSerie)
  AND (IFNULL(Nombre, '') = '' OR e.Nombre LIKE CONCAT('%', Nombre, '%'))//

CREATE PROCEDURE sp_RegistrarEquipo(IDEquipo INT, IDTipoEquipo INT, IDModelo INT, NumeroSerie VARCHAR(50),
    Nombre VARCHAR(100), FechaCompra DATETIME, Garantia VARCHAR(50), Ubicacion VARCHAR(100))
BEGIN
    INSERT INTO Equipo VALUES (IDEquipo, IDTipoEquipo, IDModelo, NumeroSerie, Nombre, FechaCompra, Garantia, Ubicacion)
    ON DUPLICATE KEY UPDATE Equipo.IDTipoEquipo = IDTipoEquipo, Equipo.IDModelo = IDModelo,
        Equipo.NumeroSerie = NumeroSerie, Equipo.Nombre = Nombre, Equipo.FechaCompra = FechaCompra,
        Equipo.Garantia = Garantia, Equipo.Ubicacion = Ubicacion;
    SELECT IF(IDEquipo = 0, LAST_INSERT_ID(), IDEquipo);
END//

CREATE PROCEDURE sp_EliminarEquipo(IDEquipo INT)
DELETE FROM Equipo WHERE Equipo.IDEquipo = IDEquipo//

-- Solicitudes de mantenimiento
CREATE TABLE Solicitud_Mantenimiento (
    IDSolicitudMantenimiento INT AUTO_INCREMENT PRIMARY KEY,
    IDTecnico INT,
    IDUsuario INT,
    IDEquipo INT,
    Descripcion VARCHAR(500),
    Tipo_Mantenimiento VARCHAR(50),
    FechaInicio DATETIME,
    FechaFin DATETIME,
    Estado VARCHAR(50),
    Observaciones VARCHAR(500),
    GeneradaPor VARCHAR(100),
    DescripcionTrabajo VARCHAR(500),
    Tipo_Solicitud VARCHAR(50)
)//

CREATE PROCEDURE sp_ConsultarSolicitud_Mantenimiento(IDSolicitudMantenimiento INT, FechaInicio DATETIME, FechaFin DATETIME)
SELECT s.* FROM Solicitud_Mantenimiento s
WHERE (IFNULL(IDSolicitudMantenimiento, 0) = 0 OR s.IDSolicitudMantenimiento = IDSolicitudMantenimiento)
  AND DATE(s.FechaInicio) BETWEEN DATE(FechaInicio) AND DATE(FechaFin)//

CREATE PROCEDURE sp_RegistrarSolicitud_Mantenimiento(IDSolicitudMantenimiento INT, IDTecnico INT, IDUsuario INT,
    IDEquipo INT, Descripcion VARCHAR(500), Tipo_Mantenimiento VARCHAR(50), FechaInicio DATETIME, FechaFin DATETIME,
    Estado VARCHAR(50), Observaciones VARCHAR(500), GeneradaPor VARCHAR(100), DescripcionTrabajo VARCHAR(500),
    Tipo_Solicitud VARCHAR(50))
INSERT INTO Solicitud_Mantenimiento VALUES (IDSolicitudMantenimiento, IDTecnico, IDUsuario, IDEquipo, Descripcion,
    Tipo_Mantenimiento, FechaInicio, FechaFin, Estado, Observaciones, GeneradaPor, DescripcionTrabajo, Tipo_Solicitud)
ON DUPLICATE KEY UPDATE Solicitud_Mantenimiento.IDTecnico = IDTecnico, Solicitud_Mantenimiento.IDUsuario = IDUsuario,
    Solicitud_Mantenimiento.IDEquipo = IDEquipo, Solicitud_Mantenimiento.Descripcion = Descripcion,
    Solicitud_Mantenimiento.Tipo_Mantenimiento = Tipo_Mantenimiento, Solicitud_Mantenimiento.FechaInicio = FechaInicio,
    Solicitud_Mantenimiento.FechaFin = FechaFin, Solicitud_Mantenimiento.Estado = Estado,
    Solicitud_Mantenimiento.Observaciones = Observaciones, Solicitud_Mantenimiento.GeneradaPor = GeneradaPor,
    Solicitud_Mantenimiento.DescripcionTrabajo = DescripcionTrabajo, Solicitud_Mantenimiento.Tipo_Solicitud = Tipo_Solicitud//

CREATE PROCEDURE sp_EliminarSolicitud_Mantenimiento(IDSolicitudMantenimiento INT)
DELETE FROM Solicitud_Mantenimiento WHERE Solicitud_Mantenimiento.IDSolicitudMantenimiento = IDSolicitudMantenimiento//

-- Informes técnicos y de mantenimiento
CREATE TABLE Informe_Tecnico (
    id_informe_tecnico INT AUTO_INCREMENT PRIMARY KEY,
    id_solicitud_mantenimiento INT,
    fecha DATETIME,
    contenido VARCHAR(1000),
    responsable VARCHAR(100),
    observacion VARCHAR(500)
)//

CREATE PROCEDURE sp_ConsultarInforme_Tecnico(id_informe_tecnico INT, FechaInicio DATETIME, FechaFin DATETIME)
SELECT i.* FROM Informe_Tecnico i
WHERE (IFNULL(id_informe_tecnico, 0) = 0 OR i.id_informe_tecnico = id_informe_tecnico)
  AND DATE(i.fecha) BETWEEN DATE(FechaInicio) AND DATE(FechaFin)//

CREATE PROCEDURE sp_RegistrarInforme_Tecnico(id_informe_tecnico INT, id_solicitud_mantenimiento INT, fecha DATETIME,
    contenido VARCHAR(1000), responsable VARCHAR(100), observacion VARCHAR(500))
INSERT INTO Informe_Tecnico VALUES (id_informe_tecnico, id_solicitud_mantenimiento, fecha, contenido, responsable, observacion)
ON DUPLICATE KEY UPDATE Informe_Tecnico.id_solicitud_mantenimiento = id_solicitud_mantenimiento,
    Informe_Tecnico.fecha = fecha, Informe_Tecnico.contenido = contenido, Informe_Tecnico.responsable = responsable,
    Informe_Tecnico.observacion = observacion//

CREATE TABLE Informe_Mantenimiento (
    id_informe_mantenimiento INT AUTO_INCREMENT PRIMARY KEY,
    id_informe_tecnico INT,
    fecha DATETIME,
    descripcion VARCHAR(500),
    tipo_mantenimiento VARCHAR(50),
    accion VARCHAR(500),
    resultado VARCHAR(500),
    recomendacion VARCHAR(500)
)//

CREATE PROCEDURE sp_ConsultarInforme_Mantenimiento(id_informe_mantenimiento INT, FechaInicio DATETIME, FechaFin DATETIME)
SELECT i.* FROM Informe_Mantenimiento i
WHERE (IFNULL(id_informe_mantenimiento, 0) = 0 OR i.id_informe_mantenimiento = id_informe_mantenimiento)
  AND DATE(i.fecha) BETWEEN DATE(FechaInicio) AND DATE(FechaFin)//

CREATE PROCEDURE sp_RegistrarInforme_Mantenimiento(id_informe_mantenimiento INT, id_informe_tecnico INT, fecha DATETIME,
    descripcion VARCHAR(500), tipo_mantenimiento VARCHAR(50), accion VARCHAR(500), resultado VARCHAR(500),
    recomendacion VARCHAR(500))
INSERT INTO Informe_Mantenimiento VALUES (id_informe_mantenimiento, id_informe_tecnico, fecha, descripcion,
    tipo_mantenimiento, accion, resultado, recomendacion)
ON DUPLICATE KEY UPDATE Informe_Mantenimiento.id_informe_tecnico = id_informe_tecnico, Informe_Mantenimiento.fecha = fecha,
    Informe_Mantenimiento.descripcion = descripcion, Informe_Mantenimiento.tipo_mantenimiento = tipo_mantenimiento,
    Informe_Mantenimiento.accion = accion, Informe_Mantenimiento.resultado = resultado,
    Informe_Mantenimiento.recomendacion = recomendacion//

-- Pruebas: se filtran por el equipo de la solicitud de su informe técnico
CREATE TABLE Prueba (
    id_prueba INT AUTO_INCREMENT PRIMARY KEY,
    id_informe_tecnico INT,
    fecha_inicio DATETIME,
    fecha_fin DATETIME,
    actividad VARCHAR(500),
    estado VARCHAR(50)
)//

CREATE PROCEDURE sp_ConsultarPrueba(id_prueba INT, id_informe_tecnico INT, id_tipo_equipo INT, numero_serie VARCHAR(50))
SELECT p.* FROM Prueba p
LEFT JOIN Informe_Tecnico i ON i.id_informe_tecnico = p.id_informe_tecnico
LEFT JOIN Solicitud_Mantenimiento s ON s.IDSolicitudMantenimiento = i.id_solicitud_mantenimiento
LEFT JOIN Equipo e ON e.IDEquipo = s.IDEquipo
WHERE (IFNULL(id_prueba, 0) = 0 OR p.id_prueba = id_prueba)
  AND (IFNULL(id_informe_tecnico, 0) = 0 OR p.id_informe_tecnico = id_informe_tecnico)
  AND (IFNULL(id_tipo_equipo, 0) = 0 OR e.IDTipoEquipo = id_tipo_equipo)
  AND (IFNULL(numero_serie, '') = '' OR e.NumeroSerie = numero_serie)//

CREATE PROCEDURE sp_RegistrarPrueba(id_prueba INT, id_informe_tecnico INT, fecha_inicio DATETIME, fecha_fin DATETIME,
    actividad VARCHAR(500), estado VARCHAR(50))
INSERT INTO Prueba VALUES (id_prueba, id_informe_tecnico, fecha_inicio, fecha_fin, actividad, estado)
ON DUPLICATE KEY UPDATE Prueba.id_informe_tecnico = id_informe_tecnico, Prueba.fecha_inicio = fecha_inicio,
    Prueba.fecha_fin = fecha_fin, Prueba.actividad = actividad, Prueba.estado = estado//

-- CheckList de un equipo
CREATE TABLE CheckList (
    id_checklist INT AUTO_INCREMENT PRIMARY KEY,
    id_equipo INT,
    actividad VARCHAR(500),
    observaciones VARCHAR(500)
)//

CREATE PROCEDURE sp_ConsultarCheckList(id_checklist INT, id_tipo_equipo INT, id_equipo INT, numero_serie VARCHAR(50))
SELECT c.* FROM CheckList c
LEFT JOIN Equipo e ON e.IDEquipo = c.id_equipo
WHERE (IFNULL(id_checklist, 0) = 0 OR c.id_checklist = id_checklist)
  AND (IFNULL(id_tipo_equipo, 0) = 0 OR e.IDTipoEquipo = id_tipo_equipo)
  AND (IFNULL(id_equipo, 0) = 0 OR c.id_equipo = id_equipo)
  AND (IFNULL(numero_serie, '') = '' OR e.NumeroSerie = numero_serie)//

CREATE PROCEDURE sp_RegistrarCheckList(id_checklist INT, id_equipo INT, actividad VARCHAR(500), observaciones VARCHAR(500))
INSERT INTO CheckList VALUES (id_checklist, id_equipo, actividad, observaciones)
ON DUPLICATE KEY UPDATE CheckList.id_equipo = id_equipo, CheckList.actividad = actividad,
    CheckList.observaciones = observaciones//

-- Requerimientos
CREATE TABLE Requerimiento (
    id_requerimiento INT AUTO_INCREMENT PRIMARY KEY,
    tipo_requerimiento VARCHAR(50),
    id_tipo_equipo INT,
    id_modelo INT,
    id_tecnico INT,
    fecha_inicio DATETIME,
    descripcion VARCHAR(500)
)//

CREATE PROCEDURE sp_ConsultarRequerimiento(id_requerimiento INT, tipo_requerimiento VARCHAR(50), id_tipo_equipo INT,
    id_modelo INT, fecha_inicio DATETIME)
SELECT r.* FROM Requerimiento r
WHERE (IFNULL(id_requerimiento, 0) = 0 OR r.id_requerimiento = id_requerimiento)
  AND (IFNULL(tipo_requerimiento, '') = '' OR r.tipo_requerimiento = tipo_requerimiento)
  AND (IFNULL(id_tipo_equipo, 0) = 0 OR r.id_tipo_equipo = id_tipo_equipo)
  AND (IFNULL(id_modelo, 0) = 0 OR r.id_modelo = id_modelo)
  AND DATE(r.fecha_inicio) >= DATE(fecha_inicio)//

CREATE PROCEDURE sp_RegistrarRequerimiento(id_requerimiento INT, tipo_requerimiento VARCHAR(50), id_tipo_equipo INT,
    id_modelo INT, id_tecnico INT, fecha_inicio DATETIME, descripcion VARCHAR(500))
INSERT INTO Requerimiento VALUES (id_requerimiento, tipo_requerimiento, id_tipo_equipo, id_modelo, id_tecnico,
    fecha_inicio, descripcion)
ON DUPLICATE KEY UPDATE Requerimiento.tipo_requerimiento = tipo_requerimiento, Requerimiento.id_tipo_equipo = id_tipo_equipo,
    Requerimiento.id_modelo = id_modelo, Requerimiento.id_tecnico = id_tecnico, Requerimiento.fecha_inicio = fecha_inicio,
    Requerimiento.descripcion = descripcion//

-- Repuestos y piezas: se filtran por su equipo y la marca del modelo de ese equipo
CREATE TABLE Repuesto_Pieza (
    id_repuesto_pieza INT AUTO_INCREMENT PRIMARY KEY,
    IDEquipo INT,
    NumeroSerie VARCHAR(50)
)//

CREATE PROCEDURE sp_ConsultarRepuesto_Pieza(ID_REPUESTO_PIEZA INT, ID_TIPO_EQUIPO INT, EQUIPO VARCHAR(100),
    ID_MODELO INT, ID_MARCA INT, NUMERO_SERIE VARCHAR(50))
SELECT r.* FROM Repuesto_Pieza r
LEFT JOIN Equipo e ON e.IDEquipo = r.IDEquipo
LEFT JOIN Modelo m ON m.IDModelo = e.IDModelo
WHERE (IFNULL(ID_REPUESTO_PIEZA, 0) = 0 OR r.id_repuesto_pieza = ID_REPUESTO_PIEZA)
  AND (IFNULL(ID_TIPO_EQUIPO, 0) = 0 OR e.IDTipoEquipo = ID_TIPO_EQUIPO)
  AND (IFNULL(EQUIPO, '') = '' OR e.Nombre LIKE CONCAT('%', EQUIPO, '%'))
  AND (IFNULL(ID_MODELO, 0) = 0 OR e.IDModelo = ID_MODELO)
  AND (IFNULL(ID_MARCA, 0) = 0 OR m.IDMarca = ID_MARCA)
  AND (IFNULL(NUMERO_SERIE, '') = '' OR r.NumeroSerie = NUMERO_SERIE)//

CREATE PROCEDURE sp_RegistrarRepuesto_Pieza(id_repuesto_pieza INT, IDEquipo INT, NumeroSerie VARCHAR(50))
INSERT INTO Repuesto_Pieza VALUES (id_repuesto_pieza, IDEquipo, NumeroSerie)
ON DUPLICATE KEY UPDATE Repuesto_Pieza.IDEquipo = IDEquipo, Repuesto_Pieza.NumeroSerie = NumeroSerie//

-- Partes (sus filas se ingresan en la base) y órdenes de servicio con las partes de cada solicitud
CREATE TABLE Parte (id_parte INT PRIMARY KEY, nombre VARCHAR(100), fecha DATETIME)//

CREATE PROCEDURE sp_ConsultarParte(FechaInicio DATETIME, FechaFin DATETIME)
SELECT p.* FROM Parte p WHERE DATE(p.fecha) BETWEEN DATE(FechaInicio) AND DATE(FechaFin)//

CREATE TABLE Orden_Servicio (
    id_orden_servicio INT AUTO_INCREMENT PRIMARY KEY,
    id_solicitud_mantenimiento INT,
    numero INT,
    fecha_inicio DATETIME,
    fecha_fin DATETIME,
    Estado VARCHAR(50),
    Observaciones VARCHAR(500)
)//

CREATE TABLE Partes_Orden_Servicio (
    id_solicitud_mantenimiento INT,
    id_parte INT,
    cantidad INT,
    PRIMARY KEY (id_solicitud_mantenimiento, id_parte)
)//

CREATE PROCEDURE sp_ConsultarOrden_Servicio(id_solicitud_mantenimiento INT, numero INT, fecha_inicio DATETIME,
    fecha_fin DATETIME)
SELECT o.* FROM Orden_Servicio o
WHERE (IFNULL(id_solicitud_mantenimiento, 0) = 0 OR o.id_solicitud_mantenimiento = id_solicitud_mantenimiento)
  AND (IFNULL(numero, 0) = 0 OR o.numero = numero)
  AND DATE(o.fecha_inicio) BETWEEN DATE(fecha_inicio) AND DATE(fecha_fin)//

CREATE PROCEDURE sp_RegistrarOrden_Servicio(id_orden_servicio INT, id_solicitud_mantenimiento INT, numero INT,
    fecha_inicio DATETIME, fecha_fin DATETIME, Estado VARCHAR(50), Observaciones VARCHAR(500))
INSERT INTO Orden_Servicio VALUES (id_orden_servicio, id_solicitud_mantenimiento, numero, fecha_inicio, fecha_fin,
    Estado, Observaciones)
ON DUPLICATE KEY UPDATE Orden_Servicio.id_solicitud_mantenimiento = id_solicitud_mantenimiento,
    Orden_Servicio.numero = numero, Orden_Servicio.fecha_inicio = fecha_inicio, Orden_Servicio.fecha_fin = fecha_fin,
    Orden_Servicio.Estado = Estado, Orden_Servicio.Observaciones = Observaciones//

-- tipo 1: las partes de la solicitud con su cantidad; otro tipo: las partes que aún no tiene
CREATE PROCEDURE sp_ConsultarPartes_Orden_Servicio(id_solicitud_mantenimiento INT, tipo INT)
IF tipo = 1 THEN
    SELECT p.*, po.cantidad FROM Parte p
    JOIN Partes_Orden_Servicio po ON po.id_parte = p.id_parte
    WHERE po.id_solicitud_mantenimiento = id_solicitud_mantenimiento;
ELSE
    SELECT p.* FROM Parte p WHERE p.id_parte NOT IN (SELECT po.id_parte FROM Partes_Orden_Servicio po
        WHERE po.id_solicitud_mantenimiento = id_solicitud_mantenimiento);
END IF//

CREATE PROCEDURE sp_RegistrarPartes_Orden_Servicio(id_parte INT, id_solicitud_mantenimiento INT, cantidad INT)
INSERT INTO Partes_Orden_Servicio VALUES (id_solicitud_mantenimiento, id_parte, cantidad)
ON DUPLICATE KEY UPDATE Partes_Orden_Servicio.cantidad = cantidad//

CREATE PROCEDURE sp_EliminarPartes_Orden_Servicio(id_solicitud_mantenimiento INT, id_parte INT)
DELETE FROM Partes_Orden_Servicio WHERE Partes_Orden_Servicio.id_solicitud_mantenimiento = id_solicitud_mantenimiento
    AND Partes_Orden_Servicio.id_parte = id_parte//

-- Perfiles y sus menús (las filas de Menu se ingresan en la base)
CREATE TABLE Perfil (
    PerfilId CHAR(36) PRIMARY KEY,
    Nombre VARCHAR(100),
    Descripcion VARCHAR(500),
    LogUsuarioId INT
)//

CREATE TABLE Menu (MenuId CHAR(36) PRIMARY KEY, Nombre VARCHAR(100), Orden INT)//

CREATE TABLE PerfilUsuario (PerfilId CHAR(36), MenuId CHAR(36), PRIMARY KEY (PerfilId, MenuId))//

CREATE PROCEDURE InsertarPerfil(PerfilId CHAR(36), Nombre VARCHAR(100), Descripcion VARCHAR(500), LogUsuarioId INT)
INSERT INTO Perfil VALUES (PerfilId, Nombre, Descripcion, LogUsuarioId)
ON DUPLICATE KEY UPDATE Perfil.Nombre = Nombre, Perfil.Descripcion = Descripcion, Perfil.LogUsuarioId = LogUsuarioId//

CREATE PROCEDURE EliminarPerfil(PerfilId CHAR(36))
BEGIN
    DELETE FROM Perfil WHERE Perfil.PerfilId = PerfilId;
    SELECT ROW_COUNT();
END//

CREATE PROCEDURE ObtenerPerfiles(Nombre VARCHAR(100))
SELECT p.* FROM Perfil p WHERE IFNULL(Nombre, '') = '' OR p.Nombre LIKE CONCAT('%', Nombre, '%')//

CREATE PROCEDURE ObtenerMenuXPerfilId(PerfilId CHAR(36))
SELECT m.* FROM Menu m JOIN PerfilUsuario pu ON pu.MenuId = m.MenuId WHERE pu.PerfilId = PerfilId//

CREATE PROCEDURE ObtenerMenuDisponibleXPerfilId(PerfilId CHAR(36))
SELECT m.* FROM Menu m
WHERE m.MenuId NOT IN (SELECT pu.MenuId FROM PerfilUsuario pu WHERE pu.PerfilId = PerfilId)//

CREATE PROCEDURE InsertarPerfilUsuario(PerfilId CHAR(36), MenuId CHAR(36))
INSERT INTO PerfilUsuario VALUES (PerfilId, MenuId)//

CREATE PROCEDURE EliminarPerfilUsuario(PerfilId CHAR(36), MenuId CHAR(36))
DELETE FROM PerfilUsuario WHERE PerfilUsuario.PerfilId = PerfilId AND PerfilUsuario.MenuId = MenuId//

CREATE PROCEDURE ObtenerMenuPrincipal(PerfilId CHAR(36))
SELECT m.* FROM Menu m JOIN PerfilUsuario pu ON pu.MenuId = m.MenuId WHERE pu.PerfilId = PerfilId
ORDER BY m.Orden//

-- Usuarios (las filas de UsuarioRDC se ingresan en la base)
CREATE TABLE Usuario (
    UsuarioId INT AUTO_INCREMENT PRIMARY KEY,
    Nombres VARCHAR(100),
    Login VARCHAR(50),
    Email VARCHAR(100),
    Password VARCHAR(100),
    PerfilId CHAR(36),
    LogUsuarioId INT,
    Estado BOOLEAN
)//

CREATE TABLE UsuarioRDC (Cod_InfObs INT, UsuarioId INT, PRIMARY KEY (Cod_InfObs, UsuarioId))//

CREATE PROCEDURE InsertarUsuario(UsuarioId INT, Nombres VARCHAR(100), Login VARCHAR(50), Email VARCHAR(100),
    Password VARCHAR(100), PerfilId CHAR(36), LogUsuarioId INT, Estado BOOLEAN)
INSERT INTO Usuario VALUES (UsuarioId, Nombres, Login, Email, Password, PerfilId, LogUsuarioId, Estado)
ON DUPLICATE KEY UPDATE Usuario.Nombres = Nombres, Usuario.Login = Login, Usuario.Email = Email,
    Usuario.Password = Password, Usuario.PerfilId = PerfilId, Usuario.LogUsuarioId = LogUsuarioId, Usuario.Estado = Estado//

CREATE PROCEDURE EliminarUsuario(UsuarioId INT)
DELETE FROM Usuario WHERE Usuario.UsuarioId = UsuarioId//

CREATE PROCEDURE ObtenerUsuarios(Nombre VARCHAR(100))
SELECT u.* FROM Usuario u WHERE IFNULL(Nombre, '') = '' OR u.Nombres LIKE CONCAT('%', Nombre, '%')//

CREATE PROCEDURE ObtenerUsuariosXPerfilId(PerfilId CHAR(36))
SELECT u.* FROM Usuario u WHERE u.PerfilId = PerfilId//

CREATE PROCEDURE sp_ConsultarUsuarios(UsuarioId VARCHAR(20))
SELECT u.* FROM Usuario u WHERE IFNULL(UsuarioId, '') = '' OR u.UsuarioId = UsuarioId//

CREATE PROCEDURE ObtenerDetalleUsuario(UsuarioId INT)
SELECT u.*, p.Nombre AS Perfil FROM Usuario u LEFT JOIN Perfil p ON p.PerfilId = u.PerfilId
WHERE u.UsuarioId = UsuarioId//

-- Ingreso: el usuario activo con ese login y contraseña, con su perfil
CREATE PROCEDURE ValidarUsuario(Login VARCHAR(50), Password VARCHAR(100))
SELECT u.*, p.Nombre AS Perfil FROM Usuario u LEFT JOIN Perfil p ON p.PerfilId = u.PerfilId
WHERE u.Login = Login AND u.Password = Password AND u.Estado//

CREATE PROCEDURE ActualizarPassword(Login VARCHAR(50), PasswordNuevo VARCHAR(100), PasswordAntiguo VARCHAR(100))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Usuario u WHERE u.Login = Login AND u.Password = PasswordAntiguo) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'El login o la contraseña actual no son correctos';
    END IF;
    UPDATE Usuario SET Usuario.Password = PasswordNuevo WHERE Usuario.Login = Login AND Usuario.Password = PasswordAntiguo;
END//

CREATE PROCEDURE RecuperarPassword(Login VARCHAR(50))
SELECT u.Email, u.Password FROM Usuario u WHERE u.Login = Login//

CREATE PROCEDURE ObtenerUsuariosRDC(Cod_InfObs INT)
SELECT u.* FROM Usuario u JOIN UsuarioRDC r ON r.UsuarioId = u.UsuarioId WHERE r.Cod_InfObs = Cod_InfObs//

CREATE PROCEDURE ObtenerUsuariosQA(UsuarioId INT)
SELECT u.* FROM Usuario u JOIN Perfil p ON p.PerfilId = u.PerfilId
WHERE p.Nombre = 'QA' AND (IFNULL(UsuarioId, 0) = 0 OR u.UsuarioId = UsuarioId)//

-- Consultas comunes: validar nombre, ubigeo y tipos de cambio (sus filas se ingresan en la base)
CREATE PROCEDURE ValidarNombre(Id CHAR(36), IdUsuario INT, Nombre VARCHAR(100), Tipo VARCHAR(20), OUT IsValid BOOLEAN)
SET IsValid = NOT (
    (Tipo = 'Perfil' AND EXISTS (SELECT 1 FROM Perfil p WHERE p.Nombre = Nombre AND p.PerfilId <> Id))
    OR (Tipo = 'Usuario' AND EXISTS (SELECT 1 FROM Usuario u WHERE u.Login = Nombre AND u.UsuarioId <> IdUsuario)))//

CREATE TABLE Departamento (DepartamentoId CHAR(36) PRIMARY KEY, Nombre VARCHAR(100))//
CREATE TABLE Provincia (ProvinciaId CHAR(36) PRIMARY KEY, DepartamentoId CHAR(36), Nombre VARCHAR(100))//
CREATE TABLE Distrito (DistritoId CHAR(36) PRIMARY KEY, ProvinciaId CHAR(36), Nombre VARCHAR(100))//

CREATE PROCEDURE ObtenerDepartamentos()
SELECT d.* FROM Departamento d ORDER BY d.Nombre//

CREATE PROCEDURE ObtenerProvincias(DepartamentoId CHAR(36))
SELECT p.* FROM Provincia p WHERE p.DepartamentoId = DepartamentoId//

CREATE PROCEDURE ObtenerDistritos(ProvinciaId CHAR(36))
SELECT d.* FROM Distrito d WHERE d.ProvinciaId = ProvinciaId//

CREATE TABLE TipoCambio (
    Fecha DATETIME,
    Moneda VARCHAR(20),
    Compra DECIMAL(10, 4),
    Venta DECIMAL(10, 4),
    PRIMARY KEY (Fecha, Moneda)
)//

CREATE PROCEDURE sp_ObtenerTodosTipoCambios(criterio VARCHAR(20))
SELECT t.* FROM TipoCambio t WHERE IFNULL(criterio, '') = '' OR t.Moneda LIKE CONCAT('%', criterio, '%')
ORDER BY t.Fecha DESC//
