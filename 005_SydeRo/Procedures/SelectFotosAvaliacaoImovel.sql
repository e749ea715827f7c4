CREATE PROCEDURE [dbo].[SelectFotosAvaliacaoImovel]
    @IdAvaliacaoImovel INT,
    @CaminhoImagemFuncionalidade NVARCHAR(500) = NULL
AS
BEGIN
    -- The active photos of one property evaluation, oldest first: the feature images kept under
    -- the evaluation's GUID, addressed under @CaminhoImagemFuncionalidade, with their GUID, note,
    -- the property (the client of its first visit), the executor and when.
    SELECT I.Id, I.ObjetoGUID AS GUID, ISNULL(@CaminhoImagemFuncionalidade, '') + I.Imagem AS Imagem, I.Observacao,
           C.Nome AS Imovel, U.Nome AS Executor, I.DataInclusao
    FROM [dbo].[AvaliacaoImovel] A
    INNER JOIN [dbo].[ImagemFuncionalidadeIndicador] I ON I.TabelaPrimeiroNivelGUID = A.GUID AND I.Ativo = 1
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[AvaliacaoImovelCliente] AC ON AC.Id = (SELECT MIN(X.Id) FROM [dbo].[AvaliacaoImovelCliente] X WHERE X.IdAvaliacaoImovel = A.Id AND X.Ativo = 1)
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.Id = @IdAvaliacaoImovel
    ORDER BY I.DataInclusao, I.Id
END
