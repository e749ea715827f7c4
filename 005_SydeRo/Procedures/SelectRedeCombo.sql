CREATE PROCEDURE [dbo].[SelectRedeCombo]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active chains, for a combo box.
    SELECT R.Id, R.Ativo, R.DataInclusao, R.DataAtualizacao, R.IdEmpresa, R.Nome
    FROM [dbo].[Rede] R
    WHERE R.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
    ORDER BY R.Nome
END
