CREATE PROCEDURE [dbo].[SelectFiltro_Aluno]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Student filter options: the company's active students by name.
    SELECT A.Id, A.Nome
    FROM [dbo].[Aluno] A
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
    ORDER BY A.Nome
END
