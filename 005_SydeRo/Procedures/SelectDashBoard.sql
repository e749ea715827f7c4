CREATE PROCEDURE [dbo].[SelectDashBoard]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's dashboard page (the latest active one).
    SELECT TOP 1 D.Pagina
    FROM [dbo].[DashBoard] D
    WHERE D.IdEmpresa = @IdEmpresa AND D.Ativo = 1
    ORDER BY D.Id DESC
END
