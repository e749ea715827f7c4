CREATE PROCEDURE [dbo].[SelectStatusSolicitacaoMaterial]
    @IdSolicitacaoMaterial INT
AS
BEGIN
    -- The request's active statuses in the order they were given, with the status kind's name.
    SELECT S.Id, S.Ativo, S.IdSolicitacaoMaterial, S.Descricao, S.IdTipoStatusSolicitacao, V.Nome AS TipoStatusSolicitacao, S.Cor
    FROM [dbo].[StatusSolicitacaoMaterial] S
    LEFT JOIN [dbo].[Valor] V ON V.Id = S.IdTipoStatusSolicitacao
    WHERE S.IdSolicitacaoMaterial = @IdSolicitacaoMaterial
      AND S.Ativo = 1
    ORDER BY S.DataInclusao, S.Id
END
