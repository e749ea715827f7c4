CREATE PROCEDURE [dbo].[SelectProfessorPorEmpresa]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active users who can teach a timetable slot, by name.
    SELECT U.Id, U.Ativo, U.Nome, U.Codigo, U.CPF, U.Login, U.IdEmpresa, U.Celular
    FROM [dbo].[Usuario] U
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
    ORDER BY U.Nome
END
