CREATE PROCEDURE [dbo].[SelectRelatorioEmpresa]
    @IdEmpresa INT,
    @IdFuncionalidade INT
AS
BEGIN
    -- The reports the company offers for one functionality, with their report type (a value of the Relatorio domain), by type name.
    SELECT R.Id, R.Ativo, R.DataInclusao, R.DataAtualizacao, R.IdTipoRelatorio, T.Nome AS TipoRelatorio, R.Descricao AS DescricaoRelatorio
    FROM [dbo].[RelatorioEmpresa] R
    INNER JOIN [dbo].[Valor] T ON T.Id = R.IdTipoRelatorio
    WHERE R.IdEmpresa = @IdEmpresa AND R.IdFuncionalidade = @IdFuncionalidade AND R.Ativo = 1
    ORDER BY T.Nome
END
