CREATE PROCEDURE [dbo].[SelectEmpresaCompanhia]
    @IdCompanhia INT,
    @IdUsuario INT
AS
BEGIN
    -- The active companies of the group @IdCompanhia, by name.
    SELECT E.Id, E.Nome, E.Descricao, E.CNPJ, E.IdCompanhia, E.DataInicioExpediente, E.DataFimExpediente, E.Ativo, E.DataInclusao
    FROM [dbo].[Empresa] E
    WHERE E.IdCompanhia = @IdCompanhia
      AND E.Ativo = 1
    ORDER BY E.Nome
END
